/*
 * Builds A/B test variants whose optional file is downloaded as text before the variant is used.
 * FetchResources starts the download, and a coroutine on BackendCaller.Runner checks it once per
 * frame. It keeps the text in File only when the task ran to completion, and it calls onFetched in
 * every case. PerformAction records VariantId as the player's A/B group and saves the store.
 */
using System;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;
using FendeNor.Amy.Core.NetUtils.Backend;
using FendeNor.MatchEngine.Libs.DataStore;
using UnityEngine;

namespace net.fendenor.peakab
{
    public static class VariantFactory
    {
        public static IVariant CreateVariant(GameObject bridge, string variantId, string fileUrl)
        {
            return new Variant { Bridge = bridge, VariantId = variantId, FileUrl = fileUrl };
        }
    }

    /// <summary>
    /// A test variant: its file is fetched before it applies, and applying it puts the player in
    /// the variant's A/B group.
    /// </summary>
    public class Variant : IVariant
    {
        public GameObject Bridge;
        public string VariantId;
        public string FileUrl;
        public string File;

        public void FetchResources(Action onFetched)
        {
            // With no URL the callback runs at once, before this call returns, and File is not
            // touched.
            if (string.IsNullOrEmpty(FileUrl))
            {
                onFetched();
                return;
            }
            BackendCaller.Runner.StartCoroutine(Fetch(new HttpClient().GetStringAsync(FileUrl), onFetched));
        }

        private IEnumerator Fetch(Task<string> download, Action onFetched)
        {
            while (!download.IsCompleted)
            {
                yield return null;
            }
            if (download.Status == TaskStatus.RanToCompletion)
            {
                File = download.Result;
            }
            onFetched();
        }

        public void PerformAction()
        {
            DataService.Instance.SetValue(DataStoreKey.ABGroupId, VariantId);
            DataService.Instance.Save();
        }
    }
}
