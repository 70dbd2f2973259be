// Stand-in for the Android Native Audio plugin: plays nothing. load gives each file an id, and play
// reports the file's name to the host.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidNativeAudio
{
    private static readonly List<string> files = new List<string>();

    public static void makePool(int maxStreams) => files.Clear();

    public static int load(string audioFile, bool usePersistentDataPath)
    {
        files.Add(audioFile);
        return files.Count;
    }

    public static void play(int fileID) => Engine.Sounds.Add(files[fileID - 1]);
}
