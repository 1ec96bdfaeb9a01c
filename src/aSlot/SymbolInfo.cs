/*
 * Holds one symbol's name, index, group, position, size, scale, weight and priority as public
 * fields.
 */
namespace aSlot
{
    public struct SymbolInfo
    {
        public string Name;

        public int Index;

        public float X;

        public int Group;

        public float Y;

        public float Width;

        public float Height;

        public float Scale;

        /// <summary>
        /// The weight is an integer, and a default instance has weight zero.
        /// </summary>
        public int Weight;

        public int Priority;
    }
}
