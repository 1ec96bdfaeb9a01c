/*
 * Internal choice between standard and automatic spinning; STANDART is the default value.
 */
namespace SlotCore
{
    internal enum SpinMode
    {
        STANDART,
        AUTOSPIN
    }
}
