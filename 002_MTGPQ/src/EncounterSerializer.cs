/*
 * Splits the encounter database into one binary file per encounter plus a JSON manifest of their
 * ids, and rebuilds the database from those files. Saving puts each entity into its own
 * single-entity DB under GameData/Encounters and then writes the manifest. Loading reads the
 * manifest, deserializes each listed file and merges its entities into one EncounterDataDB. Both
 * sides build paths relative to Application.dataPath, so they share one folder layout.
 */
using System.Collections.Generic;

using MTGPQ.Data;
using UnityEngine;
using System.IO;

using Formatting = Newtonsoft.Json.Formatting;
using System.Text;
using Newtonsoft.Json;

public class EncounterSerializer
{
    public static EncounterDataDB GetEncounterDbSplit()
    {
        EncounterDataDB encounterDB = new EncounterDataDB();
        encounterDB.Entities = new List<MTGPQ.Data.Entity>();

        encounterDB.Init(false, true);

        // Read the manifest.
        byte[] manifestData = File.ReadAllBytes(Path.Combine(Application.dataPath, "../GameData/StaticData/EncounterDBManifest.json"));

        // An empty manifest yields null rather than an empty database; a missing manifest throws
        // from ReadAllBytes.
        if (manifestData.Length <= 0)
        {
            return null;
        }

        // Deserialize list of encounter ids
        List<string> encounterIds = JsonConvert.DeserializeObject<List<string>>(Encoding.UTF8.GetString(manifestData));

        // Read and deserialize each encounter db.
        string basePath = Path.Combine(Application.dataPath, "../GameData/Encounters/");

        for (int i = 0; i < encounterIds.Count; i++)
        {
            string assetPath = Path.Combine(basePath, encounterIds[i] + ".bytes");
            byte[] encounterData = File.ReadAllBytes(assetPath);
            // An empty encounter file is logged and skipped so the rest still load; a missing file
            // throws.
            if (encounterData.Length > 0)
            {
                DB newDB = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(encounterData);

                // Completes deserialization
                newDB.Init(false, true);

                // Entities are appended to the combined database in manifest order.
                encounterDB.AddEntities(newDB.Entities);
            }
            else
            {
                Debug.LogErrorFormat("[ENCOUNTER] Could not load asset <{0}>", assetPath);
            }
        }

        return encounterDB;
    }

    public static void SaveEncounterDBSplit(EncounterDataDB encounterDB)
    {
        List<string> lAssetPaths = new List<string>();

        for (int i = 0; i < encounterDB.Entities.Count; i++)
        {
            DB newDB = new DB();

            newDB.Entities = new List<Entity>();
            newDB.Components = new Components();
            newDB.Init(false, true);
            // Each DB holds exactly one entity, whose Id names both the file and its manifest
            // entry; duplicate ids overwrite the same file and are listed twice.
            newDB.AddEntity(encounterDB.Entities[i]);

            string encounterId = encounterDB.Entities[i].Id;

            string basePath = Path.Combine(Application.dataPath, "../GameData/Encounters/");
            string assetPath = Path.Combine(basePath, encounterId + ".bytes");

            Lorrorio.Serialization.Export.SerializationBackend.Persist<DB>(assetPath, newDB);
            lAssetPaths.Add(encounterId);
        }

        // The manifest is written only after every encounter file, listing ids in entity order;
        // files for encounters no longer present are left on disk.
        File.WriteAllBytes(Path.Combine(Path.Combine(Application.dataPath, "../GameData/StaticData"), "EncounterDBManifest.json"), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(lAssetPaths, Formatting.Indented)));
    }
}
