using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class HTTPRequest : MonoBehaviour
{
    public int TIME_OUT = 10;

    /// <summary>
    /// If true the request is sent but not awaited and no callback is called
    /// </summary>
    public bool TEST = false;

    public Action FailAction;

    public static HTTPRequest CreateRequest()
    {
        GameObject obj = new GameObject();
        obj.name = "HTTPRequest";

        return obj.AddComponent<HTTPRequest>();
    }

    /// <summary>
    /// Send GET request when not requste body
    /// </summary>
    public WWW Get(string URL, System.Action<HttpResponse> AfterRequest = default(Action<HttpResponse>))
    {
        return POST(URL, null, null, AfterRequest);
    }

    public WWW POST(string URL, byte[] body, System.Action<HttpResponse> AfterRequest = default(Action<HttpResponse>))
    {
        return this.POST(URL, body, null, AfterRequest);
    }

    /// <summary>
    /// Send a request with optional body and headers
    /// </summary>
    public WWW POST(string URL, byte[] body, System.Collections.Generic.Dictionary<string, string> headers, System.Action<HttpResponse> AfterRequest = default(Action<HttpResponse>))
    {
        WWW www = null;

        // Headers are only sent with a body; when the body is null the request goes out as a plain
        // GET and any headers are dropped.
        if (body != null)
        {
            if (headers != null)
            {
                www = new WWW(URL, body, headers);
            }
            else
            {
                www = new WWW(URL, body);
            }
        }
        else
        {
            www = new WWW(URL);
        }

        if (!TEST)
        {
            StartCoroutine(WaitForRequest(www, AfterRequest));
        }

        // The returned WWW may still be in flight; the result arrives through AfterRequest.
        return www;
    }

    private HttpStatus GetStatusCode(string statusLine)
    {
        int code = int.Parse(statusLine.Split(new char[] { ' ' }, StringSplitOptions.None)[1]);
        if (code >= 500)
        {
            return HttpStatus.ServerError;
        }
        if (code >= 400)
        {
            return HttpStatus.ClientError;
        }
        return HttpStatus.OK;
    }

    // Request server with timeout and stop request after timeout
    // Wait for over TIME_OUT (default = 10 sec) then stop request and 
    // call AfterRequest function with ClientError code
    public IEnumerator WaitForRequest(WWW www, System.Action<HttpResponse> AfterRequest = default(Action<HttpResponse>))
    {
        float elapsed = 0f;
        bool isTimeOut = false;

        while (!www.isDone)
        {
            // Elapsed time is checked before it is added to, so the wait ends on the first frame
            // past TIME_OUT.
            if (elapsed > TIME_OUT)
            {
                isTimeOut = true;
                break;
            }

            // Time.deltaTime follows Time.timeScale, so with the time scale at zero the timeout
            // never triggers.
            elapsed += Time.deltaTime;
            yield return null;
        }

        //interpret request and send event
        HttpResponse response = null;
        if (!isTimeOut && www.error == null)
        {
            response = new HttpResponse(HttpStatus.OK, www.text);
        }
        else
        {
            // Timeouts and transport errors both become ClientError; on a timeout the request is
            // not stopped here.
            response = new HttpResponse(HttpStatus.ClientError, www.error);

        }

        if (AfterRequest != null)
        {
            AfterRequest(response);
        }

        // This is only reached through the coroutine, so with TEST set the object stays in the
        // scene.
        GameObject.Destroy(this.gameObject);

    }
}
