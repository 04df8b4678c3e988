// Stand-in for the account server, a sign-in service that cannot be had here. It answers the posts
// of myLogin at the paths of pubvar's addresses, from an accounts file that whoever runs it writes:
// one account a line, its fields separated by ';', the email first, the rest in the order myLogin
// reads them. The certificate answer is a licence check: it always refuses.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class LoginServer
{
	static void Main (string[] args)
	{
		int port = args.Length > 1 ? int.Parse (args [1]) : new Uri (pubvar.serverBaseAddr).Port;
		Start (args [0], port);
		Console.WriteLine ("listening on http://localhost:" + port + "/");
		Thread.Sleep (Timeout.Infinite);
	}

	public static void Start (string accounts, int port)
	{
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add ("http://localhost:" + port + "/");
		listener.Start ();
		new Thread (() => {
			while (true) {
				HttpListenerContext context = listener.GetContext ();
				NameValueCollection form = HttpUtility.ParseQueryString (new StreamReader (context.Request.InputStream).ReadToEnd ());
				string answer = Answer (context.Request.Url.AbsolutePath, form, accounts);
				if (answer == null)
					context.Response.StatusCode = 404;
				else
					context.Response.OutputStream.Write (Encoding.UTF8.GetBytes (answer));
				context.Response.Close ();
			}
		}) { IsBackground = true }.Start ();
	}

	static string Answer (string path, NameValueCollection form, string accounts)
	{
		if (path == new Uri (pubvar.LoginURL).AbsolutePath) {
			string email = form ["email"];
			if (string.IsNullOrEmpty (email))
				return "-1";
			foreach (string line in File.ReadAllLines (accounts)) {
				string[] fields = line.Split (';');
				if (fields [0] == email)
					return "[[" + string.Join (";", fields.Select (f => "\"" + f + "\"")) + "]]";
			}
			return "-5";
		}
		if (path == new Uri (pubvar.LoginURL2).AbsolutePath)
			return DateTime.Now.ToString ("yyyyMMdd HHmmss");
		if (path == new Uri (pubvar.getCertURL).AbsolutePath)
			return "-1";
		return null;
	}
}
