/// <summary>
/// Values equal HTTP status codes; casting 404 gives a value with no name.
/// </summary>
public enum HttpStatus
{
    OK = 200,
    ClientError = 400,
    ServerError = 500,
}
