using System;
using System.IO;
using UnityEngine;
using EVDEFEN;

namespace Melrotor
{
    /// <summary>
    /// Reads and writes the save file: an int byte length, an int version, then the mangled int
    /// array.
    /// </summary>
    public static class SaveGame
    {

        /// <summary>
        /// Bump this and add a versioned read in SetData whenever the saved layout changes.
        /// </summary>
        public const int SAVE_GAME_VERSION = 15010801;

        public static bool IsDirty
        {
            get;
            private set;
        }

        public static float DirtyTime
        {
            get;
            private set;
        }

        public static void SetDirty()
        {
            IsDirty = true;
            DirtyTime = Time.time;
        }

        public static void UnsetDirty()
        {
            IsDirty = false;
            DirtyTime = 0;
        }

        /// <summary>
        /// Load the saved game
        /// Will create one if not already present from default values
        /// </summary>
        /// <returns>The loaded game save.</returns>
        public static SaveData Load()
        {
            string fileName = BootLoader.SaveGameFileName;
            SaveData data = new SaveData(Guid.Empty);
            int v;
            if (File.Exists(fileName))
            {
                int[] arr = ReadArray(fileName, out v);
                // Older files without a Guid leave it empty, so one is assigned here; it is
                // written only on the next Save.
                SetArray(ref data, arr, v);

                // we have loaded it and if we didn't get a guid back
                // we need to assign a guid before the game continues
                // and save so we do not need to massage a new guid all the time

                if (data.GetGuid() == Guid.Empty)
                    data.SetGuid(Guid.NewGuid());

            }
            else
            {
                // Will use init values
                v = Save(data);
            }
            UnsetDirty();
            return data;
        }

        /// <summary>
        /// saves a savedata class
        /// </summary>
        /// <param name="data">Data.</param>

        public static int Save(SaveData data)
        {
            int fileVersion = SAVE_GAME_VERSION;

            string fileName = BootLoader.SaveGameFileName;

            //noone created us,a nd now we will be saved, we need at least an empty guid
            if (!data.HasGuid())
                data.SetGuid(Guid.NewGuid());

            int[] arr = GetArray(data, fileVersion);
            WriteArray(fileName, arr, fileVersion);
            UnsetDirty();
            return fileVersion;
        }


        #region test timers

        static SimpleTimer timerRead = new SimpleTimer("SaveGame.infile");
        static SimpleTimer timerProcIn = new SimpleTimer("SaveGame.indata");

        static SimpleTimer timerWrite = new SimpleTimer("SaveGame.oufile");
        static SimpleTimer timerProcOut = new SimpleTimer("SaveGame.oudata");

        #endregion


        private static void SetArray(ref SaveData data, int[] array, int fileVersion)
        {
            timerProcIn.Start();
            SaveDataObfuscator.SetData(array, fileVersion, data);
            timerProcIn.Stop();
        }

        private static int[] GetArray(SaveData data, int fileVersion)
        {
            timerProcOut.Start();
            int[] mod = SaveDataObfuscator.GetData(data, fileVersion);
            timerProcOut.Stop();
            return mod;
        }

        private static int[] ReadArray(string fileName, out int fileVersion)
        {
            timerRead.Start();

            // numbers of ìntegers in head payload
            int intsInHeader = 2;

            //length in bytes
            int length = 0;
            int[] loadedArray = null;
            using (BinaryReader binReader = new BinaryReader(File.Open(fileName, FileMode.Open)))
            {
                length = binReader.ReadInt32(); //File length
                fileVersion = binReader.ReadInt32();

                // Example: a 408-byte file gives 408 / 4 - 2 = 100 payload ints.
                int loadedArrayLength = (length / 4) - intsInHeader;

                loadedArray = new int[loadedArrayLength];

                for (int i1 = 0; i1 < loadedArray.Length; i1++)
                {
                    loadedArray[i1] = binReader.ReadInt32();
                }
            }
            timerRead.Stop();
            return loadedArray;
        }

        private static void WriteArray(string fileName, int[] data, int fileVersion)

        {
            timerWrite.Start();

            //number of ints in header,  Header length*4 = byte length
            int intsInHeader = 2;

            // total bytes in resultig file
            int length = (intsInHeader + data.Length) * 4;

            // FileMode.Create truncates an existing file before writing.
            using (BinaryWriter binWriter = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                binWriter.Write(length);       //File length
                binWriter.Write(fileVersion);  //File version

                //Write to binary payload
                for (int i = 0; i < data.Length; i++)
                {
                    binWriter.Write(data[i]);
                }
                binWriter.Flush();
            }
            timerWrite.Stop();
        }
    }

}
