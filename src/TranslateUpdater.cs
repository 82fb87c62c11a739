/*
 * Keeps a local translation text file in step with a remote copy when the application starts.
 * OnApplicationStart logs a notice and runs CheckUpdate on a background task, so startup never
 * waits for the download. CheckUpdate downloads the remote text, compares it with the local file,
 * and overwrites the file only when they differ, logging either outcome.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using MelonLoader;

[assembly: MelonInfo(typeof(TranslateUpdaterMod.TranslateUpdater), "TranslateUpdater", "1.0.0", "ExampleUser")]

namespace TranslateUpdaterMod
{
    public class TranslateUpdater : MelonMod
    {
        /// <summary>
        /// Relative path, so it resolves against the process's current working directory.
        /// </summary>
        private const string LocalPath = "Translate.txt";
        /// <summary>
        /// The TRANSLATE_URL environment variable, when set, overrides the built-in address.
        /// </summary>
        private static readonly string RemoteURL = Environment.GetEnvironmentVariable("TRANSLATE_URL") ?? "https://raw.githubusercontent.com/ExampleUser/Schedule1_Andaluz/AutoTranslator/Translation/es/Text/Translate.txt";

        [Obsolete]
        public override void OnApplicationStart()
        {
            MelonLogger.Msg("Verificando actualizaciones de Translate.txt...");
            Task.Run(async () => await CheckUpdate());
        }

        private async Task CheckUpdate()
        {
            try
            {
                using HttpClient client = new HttpClient();
                string remote = await client.GetStringAsync(RemoteURL);
                // A missing file counts as empty, so any non-empty download creates it.
                string local = File.Exists(LocalPath) ? File.ReadAllText(LocalPath) : "";

                // Ordinal whole-text comparison: even a line-ending difference triggers a full
                // rewrite.
                if (remote != local)
                {
                    File.WriteAllText(LocalPath, remote);
                    MelonLogger.Msg("Translate.txt actualizado desde GitHub.");
                }
                else
                {
                    MelonLogger.Msg("Translate.txt ya está actualizado.");
                }
            }
            catch (Exception ex)
            {
                // A network or file error is only logged, and the existing file is left unchanged.
                MelonLogger.Error("Error al actualizar Translate.txt: " + ex.Message);
            }
        }
    }
}
