/*
 * Runs the mod against a local HttpListener that answers each request with the body "a\nb", and
 * captures console output for each start. Four starts in turn check that the first download writes
 * Translate.txt, that matching content is reported as current, that a file edited to CRLF line
 * endings is rewritten, and that a 404 logs an error and leaves the file as "a\nb".
 */
using System.Net;
using TranslateUpdaterMod;
using Xunit;

public class TranslateUpdaterTests
{
    [Fact]
    public void OnApplicationStartUpdatesTranslateTxt()
    {
        var http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:18000/");
        http.Start();
        Environment.SetEnvironmentVariable("TRANSLATE_URL", "http://127.0.0.1:18000/Translate.txt");
        // A fresh temp directory as the working directory means each run starts with no
        // Translate.txt.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        var mod = new TranslateUpdater();
        void Start(int status, string expected)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetError(output);
            mod.OnApplicationStart();
            var context = http.GetContextAsync();
            Assert.True(context.Wait(10000));
            var response = context.Result.Response;
            response.StatusCode = status;
            response.OutputStream.Write("a\nb"u8);
            response.Close();
            // Polls up to 100 times at 100 ms each, about 10 seconds, for the expected message
            // before asserting.
            for (int i = 0; i < 100 && !output.ToString().Contains(expected); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Contains(expected, output.ToString());
        }

        Start(200, "actualizado desde GitHub");
        Assert.Equal("a\nb", File.ReadAllText("Translate.txt"));
        Start(200, "ya está actualizado");
        File.WriteAllText("Translate.txt", "a\r\nb");
        Start(200, "actualizado desde GitHub");
        Start(404, "Error al actualizar");
        Assert.Equal("a\nb", File.ReadAllText("Translate.txt"));
        http.Stop();
    }
}
