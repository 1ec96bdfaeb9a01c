using DalroNix;

/// <summary>
/// Values equal HTTP status codes; casting 404 gives a value with no name.
/// </summary>
public enum HttpStatus
{
    OK = 200,
    ClientError = 400,
    ServerError = 500,
}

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

        public int Weight;

        public int Priority;
    }
}
