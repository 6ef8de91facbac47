// Stand-in for the game's server, for its receipt page only: a small HTTP server on 127.0.0.1 at the
// port it is given. It decrypts the request with ServerConstants and asks the store (the billing
// stand-in) whether that purchase was paid, as the real server asks Google; it answers Success with
// the product id, else InAppFailed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using Prime31;

public static class GameServer
{
    static HttpListener listener;

    /// <summary>A port free on 127.0.0.1 now.</summary>
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Starts serving on 127.0.0.1 at that port; answers the address to give ServerCallHandler.</summary>
    public static string Start(int port)
    {
        string address = "http://127.0.0.1:" + port + "/";
        listener = new HttpListener();
        listener.Prefixes.Add(address);
        listener.Start();
        listener.BeginGetContext(Serve, listener);
        return address;
    }

    public static void Stop()
    {
        if (listener != null) listener.Close();
        listener = null;
    }

    static void Serve(IAsyncResult result)
    {
        var l = (HttpListener)result.AsyncState;
        HttpListenerContext context;
        try { context = l.EndGetContext(result); l.BeginGetContext(Serve, l); }
        catch (Exception) { return; }  // stopped
        string answer;
        try { answer = Answer(context.Request); }
        catch (Exception e) { Console.WriteLine("GameServer: bad request: " + e.Message); answer = Reply(ServerConstants.ResponceStatusCodes.InAppFailed, ""); }
        byte[] body = Encoding.UTF8.GetBytes(answer);
        context.Response.ContentType = "text/plain; charset=utf-8";
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    static string Answer(HttpListenerRequest request)
    {
        if (!request.Url.AbsolutePath.EndsWith("/" + ServerConstants.PageName_InappGoldPurchase)) throw new Exception("no page " + request.Url.AbsolutePath);
        string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
        string data = null;
        foreach (string field in form.Split('&'))
            if (field.StartsWith("data=")) data = WebUtility.UrlDecode(field.Substring(5));
        JObject purchase = JObject.Parse(ServerConstants.GetDecryptedText(data));
        string purchaseData = (string)purchase["PurchaseData"], signature = (string)purchase["Signature"];
        if (!GoogleIAB.WasPaid(purchaseData, signature))
        {
            Console.WriteLine("GameServer: the store knows no such paid purchase");
            return Reply(ServerConstants.ResponceStatusCodes.InAppFailed, "");
        }
        string sku = (string)JObject.Parse(purchaseData)["productId"];
        Console.WriteLine("GameServer: purchase of " + sku + " verified with the store");
        return Reply(ServerConstants.ResponceStatusCodes.Success, sku);
    }

    static string Reply(ServerConstants.ResponceStatusCodes code, string productId)
    {
        return ServerConstants.GetJSONFromObject(new Dictionary<string, object> { { ServerConstants.keyResponseStatus, (int)code }, { "ProductId", productId } });
    }
}
