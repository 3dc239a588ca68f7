// Replacement for the Game Data Editor library's data manager (not rebuilt): reads the Resources JSON into entries of fields that the generated data classes read and write.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEDataManager
    {
        // Key to entry (field name to value, "_gdeSchema" among them), in file order.
        public static Dictionary<string, object> DataDictionary { get; private set; } = new Dictionary<string, object>();

        public static bool Init(string filePath)
        {
            TextAsset asset = Resources.Load(filePath) as TextAsset;
            if (asset == null)
            {
                return false;
            }
            DataDictionary = new Dictionary<string, object>();
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
            {
                foreach (JsonProperty entry in doc.RootElement.EnumerateObject())
                {
                    var fields = new Dictionary<string, object>();
                    foreach (JsonProperty field in entry.Value.EnumerateObject())
                    {
                        fields[field.Name] = Value(field.Value);
                    }
                    DataDictionary[entry.Name] = fields;
                }
            }
            return true;
        }

        // Numbers are kept as double and converted to the type asked for; an array is a colour [r, g, b, a].
        static object Value(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.Array: return new Color(e[0].GetSingle(), e[1].GetSingle(), e[2].GetSingle(), e[3].GetSingle());
                default: return e.GetBoolean();
            }
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = new List<string>();
            foreach (var pair in DataDictionary)
            {
                if ((string)((Dictionary<string, object>)pair.Value)["_gdeSchema"] == schema)
                {
                    dataKeys.Add(pair.Key);
                }
            }
            return dataKeys.Count > 0;
        }
    }

    // Base of the generated data classes: a view of one entry, so every data object of a key sees the same fields.
    public class GDEData
    {
        Dictionary<string, object> entry;

        public string Key { get; private set; }

        internal void Bind(string key, Dictionary<string, object> fields)
        {
            Key = key;
            entry = fields;
        }

        protected string GetString(string field) { return (string)entry[field]; }
        protected int GetInt(string field) { return System.Convert.ToInt32(entry[field]); }
        protected float GetFloat(string field) { return System.Convert.ToSingle(entry[field]); }
        protected bool GetBool(string field) { return (bool)entry[field]; }
        protected Color GetColor(string field) { return (Color)entry[field]; }

        // The field holds another entry's key; gives that entry's data object.
        protected T GetCustom<T>(string field) where T : GDEData, new()
        {
            T data;
            GDEDataManager.DataDictionary.TryGetCustom(GetString(field), out data);
            return data;
        }

        protected void Set(string field, object value) { entry[field] = value; }
        protected void SetCustom(string field, GDEData value) { entry[field] = value.Key; }
    }
}

public static class GDEDataExtensions
{
    public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> data, TKey key, out T value) where T : GameDataEditor.GDEData, new()
    {
        value = null;
        TValue entry;
        if (!data.TryGetValue(key, out entry))
        {
            return false;
        }
        value = new T();
        value.Bind(key.ToString(), entry as Dictionary<string, object>);
        return true;
    }
}
