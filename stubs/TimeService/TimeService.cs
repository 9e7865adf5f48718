// Replacement for the time server that DailyRewards asks (http://time-service.example/getdate.php,
// which can't be had here): a small HTTP server on 127.0.0.1, port from its argument, answering
// GET /getdate.php with this machine's current time as "yyyy-MM-dd/HH:mm:ss", which GetDay parses.
using System;
using System.Net;
using System.Text;
using System.Threading;

public static class TimeService
{
    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("time service on http://127.0.0.1:" + args[0] + "/getdate.php");
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                bool found = context.Request.Url.AbsolutePath == "/getdate.php";
                byte[] body = Encoding.UTF8.GetBytes(found ? DateTime.Now.ToString("yyyy-MM-dd/HH:mm:ss") : "not found");
                context.Response.StatusCode = found ? 200 : 404;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }
}
