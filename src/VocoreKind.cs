/*
 * Names three device kinds, numbered explicitly from 0 to 2.
 */
namespace ValmeNia.Plugin
{
    public enum VocoreKind
    {
        Racelogic4 = 0,
        Dash8 = 1,
        Dash68 = 2,
    }
}
