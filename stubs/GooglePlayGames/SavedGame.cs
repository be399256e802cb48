// Stand-in for Google Play Games saved games (GooglePlayGames.BasicApi.SavedGame): saves are files <persistentDataPath>/PlayGames/<name>.bin
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus { Success, AuthenticationError }

    public interface ISavedGameMetadata
    {
        string Filename { get; }
    }

    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }

    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData,
        ISavedGameMetadata unmerged, byte[] unmergedData);

    public struct SavedGameMetadataUpdate
    {
        public class Builder
        {
            public SavedGameMetadataUpdate Build() => new SavedGameMetadataUpdate();
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithManualConflictResolution(string filename, DataSource source, bool useConflictResolution,
            ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
    }

    class SavedGameMetadata : ISavedGameMetadata
    {
        public string Filename { get; set; }
        public string path;
    }

    // A second version of a save is the file <name>.conflict.bin beside it; opening the save offers both to the
    // conflict callback (original = <name>.bin, unmerged = the conflict file), and the one chosen is kept.
    public class LocalSavedGameClient : ISavedGameClient, IConflictResolver
    {
        readonly ILocalUser user;
        string openName;
        Action<SavedGameRequestStatus, ISavedGameMetadata> pendingCompleted;

        public LocalSavedGameClient(ILocalUser user) { this.user = user; }

        static string Folder => Path.Combine(Application.persistentDataPath, "PlayGames");
        static string SavePath(string name) => Path.Combine(Folder, name + ".bin");
        static string ConflictPath(string name) => Path.Combine(Folder, name + ".conflict.bin");
        static byte[] Read(string path) => File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];

        // Test-only: holds a second version of the save <name>, so the next open meets a conflict.
        public static void AddConflictingVersion(string name, byte[] data)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(ConflictPath(name), data);
        }

        /// <summary>
        /// In this stub source and useConflictResolution are ignored, and a conflict comes only
        /// from a local .conflict.bin file, unlike Play Games, where it comes from cloud copies.
        /// </summary>
        public void OpenWithManualConflictResolution(string filename, DataSource source, bool useConflictResolution,
            ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            if (!user.authenticated) { completedCallback(SavedGameRequestStatus.AuthenticationError, null); return; }
            if (!File.Exists(ConflictPath(filename)))
            {
                completedCallback(SavedGameRequestStatus.Success, new SavedGameMetadata { Filename = filename, path = SavePath(filename) });
                return;
            }
            openName = filename;
            pendingCompleted = completedCallback;
            var original = new SavedGameMetadata { Filename = filename, path = SavePath(filename) };
            var unmerged = new SavedGameMetadata { Filename = filename, path = ConflictPath(filename) };
            conflictCallback(this, original, Read(original.path), unmerged, Read(unmerged.path));
        }

        // The chosen version stays as the save, the other is removed; then the open completes.
        public void ChooseMetadata(ISavedGameMetadata chosenMetadata)
        {
            string conflict = ConflictPath(openName);
            if (((SavedGameMetadata)chosenMetadata).path == conflict) File.Copy(conflict, SavePath(openName), true);
            File.Delete(conflict);
            pendingCompleted(SavedGameRequestStatus.Success, new SavedGameMetadata { Filename = openName, path = SavePath(openName) });
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            completedCallback(SavedGameRequestStatus.Success, Read(((SavedGameMetadata)metadata).path));
        }

        /// <summary>
        /// In this stub the metadata update is ignored and the bytes go to a local file without an
        /// authentication check, unlike Play Games, which stores the save in the cloud for the
        /// signed-in player.
        /// </summary>
        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(SavePath(metadata.Filename), updatedBinaryData);
            callback(SavedGameRequestStatus.Success, metadata);
        }
    }
}
