using DRAVETIA.Core;
using DRAVETIA.MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace DRAVETIA.Promo
{
    /// <summary>
    /// Caches promo images as files so an offer is handed to the game only once its image can be
    /// loaded from disk.
    /// </summary>
    public class PromoManager : IndestructibleSingletonBehaviour<PromoManager>
    {
        
        // This is the path format to store a image, first value is the storage path, second/third are the PromoId and the MD5 of the UTF8 asset Url.
        private const string STORAGE_FORMAT_FILENAME = "{0}/promo-{1}-{2}";
        /// <summary>
        /// Stays null until the first successful server response, so both lookups return null
        /// before then.
        /// </summary>
        PromoCollection _promoCollection;
        // This is the storage path to save the texture files.
        private string STORAGE_FILE_PATH { get { return Application.persistentDataPath + "/promos"; } }

        /// <summary>
        /// Initialize Promo system and loads the PromoCollection
        /// </summary>
        public void Init()
        {
            if (!Directory.Exists(STORAGE_FILE_PATH))
            {
                Directory.CreateDirectory(STORAGE_FILE_PATH);
            }

            // Runs after the directory exists so downloads started by the load can write their
            // files.
            LoadPromos();
        }

        /// <summary>
        /// Loads the remote/local PromoCollection.
        /// </summary>
        public void LoadPromos()
        {           
            CytaTo.Instance.StartCoroutine(LoadPromosCR());
        }

        /// <summary>
        /// Search a promo entity by its trigger.
        /// </summary>
        /// <param name="trigger">String trigger.</param>
        /// <returns><c>PromoEntity</c>.</returns>
        public PromoEntity GetPromoByTrigger(string trigger)
        {
            if (_promoCollection != null)
            {
                // Case-insensitive match; a null trigger argument or entry throws here rather than
                // returning null.
                var promo = _promoCollection.PromoList.Find(x => x.Trigger.ToLowerInvariant() == trigger.ToLowerInvariant());
                // Reads the file on every lookup into the promo's one Texture2D.
                LoadTexture(promo);
                // An offer whose image is not yet on disk is withheld, so callers should retry
                // later.
                return (promo != null && promo.Texture != null ? promo : null);
            }

            return null;
        }

        /// <summary>
        /// Search a promo entity by its id.
        /// </summary>
        /// <param name="promoId">String promo identifier.</param>
        /// <returns><c>PromoEntity</c>.</returns>
        public PromoEntity GetPromoById(string promoId)
        {
            if (_promoCollection != null)
            {
                var promo = _promoCollection.PromoList.Find(x => x.PromoId.ToLowerInvariant() == promoId.ToLowerInvariant());
                LoadTexture(promo);
                return (promo != null && promo.Texture != null ? promo : null);
            }

            return null;
        }

        // Loads promo collection checking server.
        IEnumerator LoadPromosCR()
        {
            yield return PromoAPI.GetRemotePromotions(delegate(DRAVETIA.API.APIResponse<string, string> apiResponse)
            {
                if (apiResponse.IsSuccess)
                {
                    try
                    {
                        // Parsing first only checks the payload is a JSON object; a non-object
                        // leaves the previous collection in place.
                        var json = Json.Deserialize(apiResponse.Data) as Dictionary<string, object>;
                        if (json != null)
                        {
                            _promoCollection = new PromoCollection().FromJson(apiResponse.Data);
                            // Starts one download per promo; lookups succeed for each as its own
                            // file appears.
                            _promoCollection.PromoList.ForEach(x =>
                            {
                                DownloadRemoteTexture(x);
                            });
                        }
                    }
                    catch (Exception ex) { Debug.LogError(ex.Message); }
                }
                else
                {
                    Debug.LogError(string.Format("Server return an error code: {0} - {1}", apiResponse.Code, apiResponse.Error));
                }

            });
        }

        // Checks if the promo's texture exists locally, case not calls the coroutine DownloadRemoteTextureCR
        void DownloadRemoteTexture(PromoEntity promo)
        {
            var filename = GeneratePromoFilename(promo);
            // An existing file is reused, so an unchanged AssetUrl never triggers a second
            // download.
            if (!File.Exists(filename))
            {
                CytaTo.Instance.StartCoroutine(DownloadRemoteTextureCR(promo));
            }
            else
                promo.TextureDownloaded = true;
        }

        // Downloads the promo texture's from url.
        IEnumerator DownloadRemoteTextureCR(PromoEntity promo)
        {
            using (WWW www = new WWW(promo.AssetUrl))
            {
                yield return www;
                // A failed download saves nothing, so the next load tries it again.
                promo.TextureDownloaded = string.IsNullOrEmpty(www.error) && SaveTexture(promo, www.bytes);
            }
        }

        // Saves the file based on the promo instance.
        bool SaveTexture(PromoEntity promo, byte[] bytes)
        {
            try
            {
                var filename = GeneratePromoFilename(promo);
                // A file already present counts as success and is not overwritten.
                if (!File.Exists(filename))
                {
                    File.WriteAllBytes(filename, bytes);
                }
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError("PromoManager.SaveTexture failed trying to Save data with: " + ex.Message);
            }

            return false;
        }

        // Loads the promo's texture along its PromoEntity instance.
        bool LoadTexture(PromoEntity promo)
        {
            try
            {
                var filename = GeneratePromoFilename(promo);
                if (File.Exists(filename))
                {
                    // The 2x2 size is a placeholder; LoadImage resizes the texture to the image's
                    // real dimensions.
                    if (promo.Texture == null)
                        promo.Texture = new Texture2D(2, 2);
                    promo.Texture.LoadImage(File.ReadAllBytes(filename));
                    return true;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("PromoManager.LoadTexture fail trying to Load stored data with: " + ex.Message);
            }

            return false;
        }

        // Generates a name based on the promo's instance its id and the url asset' MD5.
        string GeneratePromoFilename(PromoEntity promo)
        {
            // A promo without an AssetUrl cannot be named, and the throw reaches callers as a
            // logged failure or exception.
            if (promo != null && !string.IsNullOrEmpty(promo.AssetUrl))
            {
                using (MD5 md5Hash = MD5.Create())
                {
                    byte[] inputBytes = Encoding.UTF8.GetBytes(promo.AssetUrl);
                    byte[] hash = md5Hash.ComputeHash(inputBytes);

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                        sb.Append(hash[i].ToString("x2"));
                    // For example "<persistentDataPath>/promos/promo-42-<32 hex chars>".
                    return string.Format(STORAGE_FORMAT_FILENAME, STORAGE_FILE_PATH, promo.PromoId, sb.ToString());
                }
            }
            throw new Exception("Unable to generate filename for promo.");
        }
    }

}
