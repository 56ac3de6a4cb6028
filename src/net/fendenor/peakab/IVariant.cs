using System; 
namespace net.fendenor.peakab
{
    /// <summary>
    /// Interface to define test variants.
    /// </summary>
    public interface IVariant
    {
        /// <summary>
        /// Reports completion through onFetched rather than a return value, allowing asynchronous
        /// fetching.
        /// </summary>
        void FetchResources(Action onFetched);
        void PerformAction();
    }
}
