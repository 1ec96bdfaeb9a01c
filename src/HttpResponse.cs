/// <summary>
/// The reply to an HTTP request: its status and its text, which is the error text when the request
/// failed.
/// </summary>
public class HttpResponse
{
	public HttpStatus Status { get; private set; }
	public string Text { get; private set; }

	public HttpResponse(HttpStatus status, string data)
	{
		Status = status;
		Text = data;
	}
}
