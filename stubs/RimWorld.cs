// Stand-in for the game's RimWorld assembly.
namespace RimWorld;

public class DefOfAttribute : System.Attribute { }

public class Faction
{
    public static Faction OfPlayer = new();
}
