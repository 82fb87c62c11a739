// Stand-in for the game: does MelonLoader's part, starting the mod, and runs until Enter.
#:project ../src/TranslateUpdater.csproj

new TranslateUpdaterMod.TranslateUpdater().OnApplicationStart();
Console.ReadLine();
