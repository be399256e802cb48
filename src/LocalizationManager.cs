/*
 * Loads translation tables from Resources and looks up text by category, device language and id.
 * Awake, which also runs in the editor, loads every TextAsset under Localization/<category> for
 * each TranslationCategory name and uses each asset's name as its language id. It parses each file
 * into id-to-text pairs and stores them in the static translations map by category, then language,
 * then id. Localize reads that map, so Awake must have run before it is called; it returns
 * originalText when a category has no files.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class LocalizationManager : MonoBehaviour {
    public enum TranslationCategory { Gameplay, UI, GDPR, GENERAL, STORY }

    [Serializable]
    public class LocalizationFile {
        public string languageId;
        public TextAsset textfile;
        public LocalizationFile(string lang_, TextAsset txt) { languageId = lang_; textfile = txt; }
    }
    [Serializable]
    public class LocalizationDirectory {
        public string category;
        public List<LocalizationFile> files;
        public LocalizationDirectory(string category_, List<LocalizationFile> files_) { category = category_; files = files_; }
    }

    [Header("This Component Will Fetch Translation Files @ Resources\\Localization, And Executes In Edit Mode")]
    public List<LocalizationDirectory> localizationFiles;

    /// <summary>
    /// Indexed as translations[category][languageId][id], and replaced as a whole on each Awake.
    /// </summary>
    public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> translations;

    static List<LocalizationDirectory> LocalizationFilesInitiator() {
        List<LocalizationDirectory> directories = new List<LocalizationDirectory>();
        string folderPath = "Localization/"; //if you move this gameObject instance in the Resources folder it will remove it from the build!. make sure it's not there. 

        System.Array categories = Enum.GetValues(typeof(TranslationCategory));
        foreach (var element in categories) {
            List<LocalizationFile> categoryFiles = new List<LocalizationFile>();
            // The folder name comes from the enum value's name, so Localization/UI holds the UI
            // files; a folder with no text assets adds no directory.
            UnityEngine.Object[] loadedFiles = Resources.LoadAll(folderPath + Convert.ToString(element), typeof(TextAsset));
            foreach (UnityEngine.Object file in loadedFiles) {
                TextAsset txt = file as TextAsset;
                categoryFiles.Add(new LocalizationFile(txt.name, txt));
            }
            if (categoryFiles.Count > 0) { directories.Add(new LocalizationDirectory(Convert.ToString(element), categoryFiles)); }
        }
        return directories;
    }
    void Awake() {
        localizationFiles = LocalizationFilesInitiator();

        translations = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

        foreach (LocalizationDirectory dir in localizationFiles) {
            Dictionary<string, Dictionary<string, string>> catDic = new Dictionary<string, Dictionary<string, string>>();
            foreach (LocalizationFile file in dir.files) {
                // Files without a text asset are skipped, and for a repeated language id only the
                // first file is kept.
                if (file.textfile != null && !catDic.ContainsKey(file.languageId)) { catDic.Add(file.languageId, ParseFile(file.textfile)); }
            }
            if (!translations.ContainsKey(dir.category)) { translations.Add(dir.category, catDic); }
        }
    }
    public static string Localize(string originalText, string category, string id) {
        if (!translations.ContainsKey(category)) { return originalText; }

        // The lookup tries the locale language, then the locale's language id, and falls back to
        // en.
        string originalLanguage = PreciseLocale.GetLanguage(); //language code retrieved from devices country locale (CLDR)
        if (!translations[category].ContainsKey(originalLanguage)) { originalLanguage = PreciseLocale.GetLanguageID(); if (!translations[category].ContainsKey(originalLanguage)) { originalLanguage = "en"; } } //language code retrieved uses default localization (CLDR) 


        // The Unity system language is consulted only when the lookup ended at en. A device set to
        // French then switches to fr, and goes back to en if the category has no fr file.
        if (originalLanguage.Equals("en")) {
            if (Application.systemLanguage == SystemLanguage.Turkish) { originalLanguage = "tr"; }
            if (Application.systemLanguage == SystemLanguage.Arabic) { originalLanguage = "ar"; }
            if (Application.systemLanguage == SystemLanguage.Danish) { originalLanguage = "da"; }
            if (Application.systemLanguage == SystemLanguage.German) { originalLanguage = "de"; }
            if (Application.systemLanguage == SystemLanguage.Spanish) { originalLanguage = "es"; }
            if (Application.systemLanguage == SystemLanguage.Finnish) { originalLanguage = "fi"; }
            if (Application.systemLanguage == SystemLanguage.French) { originalLanguage = "fr"; }
            if (Application.systemLanguage == SystemLanguage.Italian) { originalLanguage = "it"; }
            if (Application.systemLanguage == SystemLanguage.Japanese) { originalLanguage = "ja"; }
            if (Application.systemLanguage == SystemLanguage.Korean) { originalLanguage = "ko"; }
            if (Application.systemLanguage == SystemLanguage.Dutch) { originalLanguage = "nl"; }
            if (Application.systemLanguage == SystemLanguage.Portuguese) { originalLanguage = "pt_PT"; }
            if (Application.systemLanguage == SystemLanguage.Russian) { originalLanguage = "ru"; }
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified) { originalLanguage = "zh"; }

            if (!translations[category].ContainsKey(originalLanguage)) { originalLanguage = "en"; }
        }

        if (string.IsNullOrEmpty(originalLanguage)) { return originalText; }

        // id must exist in the chosen language's table; a missing id or a missing language makes
        // the indexer throw KeyNotFoundException.
        return translations[category][originalLanguage][id];
    }
    Dictionary<string, string> ParseFile(TextAsset localization) {
        // Lines are split on Environment.NewLine, which is "\r\n" on Windows and "\n" elsewhere,
        // so the file's line endings must match the running platform.
        string[] lines = localization.text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
        Dictionary<string, string> dictionary = new Dictionary<string, string>();

        foreach (string item in lines) {
            // Each line splits at its first comma only, so commas in the text survive. For
            // example, hello,"Hi, there" gives id hello and text Hi, there once quotes are
            // stripped. ___ becomes a line break, lines with no comma are dropped, and the first
            // of duplicate ids wins.
            string[] result = item.Split(new string[] { "," }, 2, StringSplitOptions.None);
            for (int i = 0; i < result.Length; i++) { result[i] = result[i].Replace("\"", string.Empty); }
            for (int i = 0; i < result.Length; i++) { result[i] = result[i].Replace("___", "\n"); }
            if (result.Length > 1 && !dictionary.ContainsKey(result[0])) { dictionary.Add(result[0], result[1]); }
        }
        return dictionary;
    }
}
