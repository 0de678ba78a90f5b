/*
 * Fetches at most one new announcement from a cloud function and turns it into a local
 * announcement with its images downloaded. Fetch reads the list of already-seen announcement ids
 * from disk and sends it to the server. On success it appends the new id and saves the list before
 * Assemble runs. Assemble copies the server fields into a local object and starts the WaitForFiles
 * coroutine. That coroutine downloads the linked images one after another, stores the result in
 * the static cache and only then calls the caller's callback.
 */
namespace LANTAVAN.Server
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Parse;
    using UnityEngine;
    using Utilities;

    public class AnnouncementDownloader : MonoBehaviour
    {
        private static AnnouncementDownloader _instance;
        private static Core.LocalData.Announcement _cachedAnnouncement;

        /// <summary>
        /// FindObjectOfType returns null when no AnnouncementDownloader exists in the scene, so
        /// Assemble needs one to be active before it can start its coroutines.
        /// </summary>
        private static AnnouncementDownloader Instance { get { return _instance ?? (_instance = FindObjectOfType<AnnouncementDownloader>()); } }

        public static void Fetch(Action callback)
        {
            if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry)) Debug.Log("AnnouncementDownloader() : Fetch Announcement.");

            // The list read here is the same instance that the success callback extends and saves,
            // so the file holds the sent ids plus the new one.
            var objectIds = Load();

            // Set up your ServerFunctionInput
            var parameters = new Dictionary<string, object>()
            {
                {"Key", "objectId"}, // Query based on ...
                {"Value", objectIds}, // id to prevent duplicate
                {"Platform", GetCurrentPlatform()}
            };

            // Call ParseFunction on online server to call Server Function AND wait for delegate argument with inbound Functions Message
            ApiAssistant.CloudFunc<Core.ServerData.Announcement>("FetchAnnouncement", parameters,
                result =>
                {
                    if (Log.Validate(Log.Type.Server, Log.Verbosity.Info)) Debug.Log("AnnouncementDownloader() : Announcement Fetched.");

                    // A failed call and an empty payload both skip saving and call the callback at
                    // once, so the caller is still notified.
                    if (result.isSuccessful && result.payload != null)
                    {
                        // Save new objectId and assemble new announcement
                        objectIds.Add(result.payload.ObjectId);
                        // Saving before Assemble records the id even if the image downloads never
                        // finish, so that announcement is not requested again.
                        Save(objectIds);
                        Assemble(result.payload, callback);
                    }
                    else
                    {
                        if (callback != null) callback();
                    }
                });
        }

        private static void Assemble(Core.ServerData.Announcement serverAnnouncement, Action callback)
        {
            if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry)) Debug.Log("AnnouncementDownloader() : Assemble Announcement.");

            Core.LocalData.Announcement localAnnouncement = new Core.LocalData.Announcement();
            // An exception from Populate is logged and swallowed, and the partly filled object
            // still goes on to the image downloads.
            try
            {
                // Populate local announcement
                localAnnouncement.Populate(serverAnnouncement);
            }
            catch (Exception e)
            {
                if (Log.Validate(Log.Type.Server, Log.Verbosity.Error)) Debug.LogError("AnnouncementDownloader() : Failed to assemble announcement with "+e);
            }

            // First check if there actually is an announcement being pulled in, before trying to save to disk
            if (localAnnouncement == null)
            {
                if (Log.Validate(Log.Type.Server, Log.Verbosity.Info)) Debug.Log("AnnouncementDownloader() : No Announcement to display.");
                _cachedAnnouncement = null;
                if (callback != null) callback();
            }
            else
            {
                // Start the coroutine to download image files
                Instance.StartCoroutine(Instance.WaitForFiles(localAnnouncement, serverAnnouncement, callback));
            }
        }

        // Use second api to retrieve other files linked from announcement (narrow scope) [coroutine + messy]
        private IEnumerator WaitForFiles(Core.LocalData.Announcement localAnnouncement, Core.ServerData.Announcement serverAnnouncement, Action callback)
        {
            if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry)) Debug.Log("AnnouncementDownloader() : Attempt to download server files.");

            // Full Screen
            if (!string.IsNullOrEmpty(serverAnnouncement.FullScreenUrl))
            {
                // Each image loads in its own coroutine while this one polls once per frame until
                // the callback sets the field. FetchTexture always hands back a new texture
                // object, so the wait ends once the request completes, even if the bytes do not
                // decode.
                Instance.StartCoroutine(Instance.FetchTexture(serverAnnouncement.FullScreenUrl, result =>
                    { localAnnouncement.FullScreen = result; }));
                while (localAnnouncement.FullScreen == null)
                    yield return null;
            }

            // Pop Image
            if (!string.IsNullOrEmpty(serverAnnouncement.PopImageUrl))
            {
                Instance.StartCoroutine(Instance.FetchTexture(serverAnnouncement.PopImageUrl, result =>
                    { localAnnouncement.PopImage = result; }));
                while (localAnnouncement.PopImage == null)
                    yield return null;
            }

            // The cache is written only after both waits, so it never holds an announcement with a
            // requested image still missing.
            _cachedAnnouncement = localAnnouncement;

            // End process after all files are retrieved
            if (callback != null) callback();
        }

        // Returns a texture from parse using a www retrieval, intended as a coroutine
        private IEnumerator FetchTexture(string fileUrl, Action<Texture2D> result)
        {
            if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry)) Debug.Log("AnnouncementDownloader() : Retrieve Parse File.");

            var www = new WWW(fileUrl);
            yield return www;
            // The 0×0 size is only a placeholder, because Unity's LoadImage resizes the texture to
            // the decoded image's dimensions.
            var tex = new Texture2D(0, 0, TextureFormat.RGB24, false);
            tex.LoadImage(www.bytes);
            result(tex);
        }

        private static void Save(IList<string> objectIds)
        {
            if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry)) Debug.Log("AnnouncementDownloader() : Save objectId list to disk.");

            var saveList = new List<string>(objectIds);
            // The list is serialized to bytes and run through a byte transform, then written under
            // the name ReadAnnouncements. Load undoes these steps in reverse order.
            FileIO.WriteToDisk(Obfuscator.Obfuscate(FileIO.SerializeToBytes(saveList)), "ReadAnnouncements");
        }

        private static List<string> Load()
        {
            if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry)) Debug.Log("AnnouncementDownloader() : Load objectId list from disk.");

            // A missing file means no announcement has been seen yet, so an empty list is sent and
            // any announcement may come back.
            return FileIO.FileExists("ReadAnnouncements")
                ? FileIO.Deserialize<List<string>>(Obfuscator.DeObfuscate(FileIO.ReadFromDisk<byte[]>("ReadAnnouncements")))
                : new List<string>();
        }

        private static string GetCurrentPlatform()
        {
            // A fixed platform string is sent with every fetch, and nothing here detects the
            // running platform.
            return "Android";
        }
    }
}
