/*
 * A key-value store over DataStoreKey that gets, sets and removes single values, with Load, Save
 * and removal of all data.
 */
namespace FendeNor.MatchEngine.Libs.DataStore
{
    public interface IDataService
    {
        object GetValue(DataStoreKey key);
        void Load();
        void Remove(DataStoreKey key);
        void RemoveAllData();
        void Save();
        void SetValue(DataStoreKey key, object value);
    }
}
