/*
 * Posts a JSON body to a UTS web service path and returns 1 with the response text, or 0 with an
 * error message, through an out string. It can also hand a file to the shell's print verb. The
 * BStr marshalling attributes let callers pass the strings as COM BSTRs.
 */
using System;
using System.Runtime.InteropServices;
using RestSharp;
using System.Diagnostics;

public class UtsGateway
{
    public static int UtsSend(int uadres, [MarshalAs(UnmanagedType.BStr)] string badres,
                    [MarshalAs(UnmanagedType.BStr)] string tadres, [MarshalAs(UnmanagedType.BStr)] string sadres, [MarshalAs(UnmanagedType.BStr)] out string eadres)
    {
        string url;
        // A uadres of 1 picks the test host, and any other value picks the production host.
        if (uadres == 1)
            url = "https://utstest.saglik.gov.tr";
        else
            url = "https://utsuygulama.saglik.gov.tr";
        // When UTS_URL is set, it overrides either host.
        url = Environment.GetEnvironmentVariable("UTS_URL") ?? url;
        try
        {
            var client = new RestClient(url);
            var request = new RestRequest(badres, Method.POST);
            request.AddHeader("Content-type", "application/json; charset=utf-8");
            request.AddHeader("utsToken", tadres);
            request.AddJsonBody(sadres);
            IRestResponse response = client.Execute(request);
            if (!response.IsSuccessful)
                throw response.ErrorException ?? new Exception((int)response.StatusCode + " " + response.Content);
            eadres = response.Content;
            return 1;
        }
        catch (System.Exception ex)
        {
            eadres = ex.Message;
            return 0;
        }
    }
    private static int SendToPrinter([MarshalAs(UnmanagedType.BStr)] string PdfFile)
    {
        try
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.Verb = "print";
            info.FileName = PdfFile;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            Process p = new Process();
            p.StartInfo = info;
            p.Start();

            p.WaitForInputIdle();
            // Waits a fixed three seconds before trying to close the print window; Kill runs when
            // CloseMainWindow returns false.
            System.Threading.Thread.Sleep(3000);
            if (false == p.CloseMainWindow())
                p.Kill();
            return 1;
        }
        catch (System.Exception)
        {
            return 0;
        }
    }
}
