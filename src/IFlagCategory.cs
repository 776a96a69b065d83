/*
 * Two categories, plain flag and alert, with explicit values 0 and 1.
 */
namespace ValmeNia.Plugin
{
    public enum IFlagCategory
    {
        Flag = 0,
        Alert = 1,
    }
}
