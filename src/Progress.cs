using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// The player's campaign, challenge and shop progress. Field names and types go into the file, so
/// renaming or retyping a field stops existing progress files from loading.
/// </summary>
[System.Serializable]
public class Progress
{
    public bool[] arcadeProgress;
    public bool[] challengeProgress;
    public int purchasePoints;
    public bool[] unlockedShips;

    public static void SaveProgress() {
        Progress progress = new Progress();
        progress.arcadeProgress = Library.arcadeProgress;
        progress.challengeProgress = Library.challengeProgress;
        progress.purchasePoints = Library.purchasePoints;
        progress.unlockedShips = Library.unlockedShips;

        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces any earlier progress file at the same path that LoadProgress reads.
        FileStream file = File.Create(Application.persistentDataPath + "/Progress.vbo");
        bf.Serialize(file, progress);
        file.Close();

        Debug.Log("Progress saved to: " + Application.persistentDataPath + "/Progress.vbo");
    }

    /// <summary>
    /// Returns false only when no file exists, leaving current progress untouched; a corrupt or
    /// rejected file throws from Deserialize instead.
    /// </summary>
    public static bool LoadProgress() {
        if (File.Exists(Application.persistentDataPath + "/Progress.vbo")) {
            BinaryFormatter bf = new BinaryFormatter();
            // Without the binder the file could name any loadable type to be constructed.
            bf.Binder = new Options.OptionsBinder();
            Progress progress;
            using (FileStream file = File.Open(Application.persistentDataPath + "/Progress.vbo", FileMode.Open)) {
                progress = (Progress)bf.Deserialize(file);
            }

            Library.arcadeProgress = progress.arcadeProgress;
            Library.challengeProgress = progress.challengeProgress;
            Library.purchasePoints = progress.purchasePoints;
            Library.unlockedShips = progress.unlockedShips;

            return true;
        }
        return false;
    }

    // Points and ships are kept in the one progress file, so each saves all of it.
    public static void SavePurchasePoints() {
        SaveProgress();
    }

    public static void SaveUnlockedShips() {
        SaveProgress();
    }
}
