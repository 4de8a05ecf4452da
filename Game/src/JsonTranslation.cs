using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Assets.Scripts.Translation {
    /// <summary>
    /// The texts of the player's language, read from Translations/fr.json when the system language
    /// is French and from Translations/en.json otherwise. A key with no text comes back as itself.
    /// </summary>
    public class JsonTranslation {
        private readonly Dictionary<string, string> texts;

        public JsonTranslation() {
            string lang = Application.systemLanguage == SystemLanguage.French ? "fr" : "en";
            string path = Path.Combine(AppContext.BaseDirectory, "Translations", lang + ".json");
            texts = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
        }

        public string Get(string key) {
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
