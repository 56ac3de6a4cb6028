/*
 * Keeps player values in a lazily created singleton dictionary keyed by DataStoreKey, which is
 * filled from PlayerPrefs on first access. Each saved entry is one string: the value's
 * assembly-qualified type name, a newline, then its JSON, so that Load can rebuild the exact type.
 * SetValue changes only memory and nothing is written until Save, while Remove deletes the stored
 * key at once.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace FendeNor.MatchEngine.Libs.DataStore
{
    /// <summary>
    /// Keeps the player's values in memory and saves each, with its type, into PlayerPrefs under
    /// the key's name.
    /// </summary>
    public class DataService : IDataService
    {
        /// <summary>
        /// IncludeFields makes System.Text.Json serialize public fields as well as properties.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
        private static IDataService _instance;
        private readonly Dictionary<DataStoreKey, object> _values = new Dictionary<DataStoreKey, object>();

        public static IDataService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DataService();
                    _instance.Load();
                }
                return _instance;
            }
        }

        public object GetValue(DataStoreKey key)
        {
            object value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        public void SetValue(DataStoreKey key, object value)
        {
            _values[key] = value;
        }

        public void Remove(DataStoreKey key)
        {
            _values.Remove(key);
            PlayerPrefs.DeleteKey(key.ToString());
        }

        public void RemoveAllData()
        {
            // The keys are copied first because Remove changes the dictionary, which cannot be
            // altered while it is enumerated.
            foreach (var key in new List<DataStoreKey>(_values.Keys))
            {
                Remove(key);
            }
            PlayerPrefs.Save();
        }

        public void Load()
        {
            _values.Clear();
            foreach (DataStoreKey key in Enum.GetValues(typeof(DataStoreKey)))
            {
                // With null as the default, a key that was never saved comes back as null and is
                // skipped.
                var saved = PlayerPrefs.GetString(key.ToString(), null);
                if (saved == null)
                {
                    continue;
                }
                // The first newline separates the type name from the JSON text, which is
                // deserialized as that type.
                var split = saved.IndexOf('\n');
                var type = Type.GetType(saved.Substring(0, split));
                _values[key] = JsonSerializer.Deserialize(saved.Substring(split + 1), type, Options);
            }
        }

        public void Save()
        {
            foreach (var pair in _values)
            {
                // The runtime type, not the declared one, is stored so Load can rebuild it.
                var type = pair.Value.GetType();
                PlayerPrefs.SetString(pair.Key.ToString(), type.AssemblyQualifiedName + "\n" + JsonSerializer.Serialize(pair.Value, type, Options));
            }
            PlayerPrefs.Save();
        }
    }
}
