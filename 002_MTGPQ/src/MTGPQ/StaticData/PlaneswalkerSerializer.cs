/*
 * Builds one list of planeswalker entities from serialized DB files. If the planeswalker resource
 * directory exists, every file in it is read; otherwise the single planeswalker file is read if
 * present. With neither, an empty list is returned.
 */
namespace MTGPQ.StaticData
{
    using System.Collections.Generic;
    using System.IO;
    using MTGPQ.Data;
    using Lorrorio.Serialization.Export;


    public static class PlaneswalkerSerializer
    {
        public static List<Entity> Load()
        {
            var entityList = new List<Entity>();

            if (Directory.Exists(ResourcePaths.GamePlaneswalkersResourcePath))
            {
                var pathList = Directory.GetFiles(ResourcePaths.GamePlaneswalkersResourcePath);
                foreach (var path in pathList)
                {
                    // A .bytes.meta sidecar path also contains ".bytes", so the second test is
                    // what keeps it out.
                    if (path.Contains(".bytes") && !path.Contains(".meta"))
                    {
                        DB db = SerializationFrontEnd.Accept<DB>(path);
                        // Each DB is initialised before its Entities are read, and entities from
                        // all files are appended in the order the paths are listed.
                        db.Init(false, true);

                        for (int i = 0; i < db.Entities.Count; i++)
                        {
                            Entity planeswalkerEntity = db.Entities[i];

                            entityList.Add(planeswalkerEntity);
                        }
                    }
                }
            }
            else if (File.Exists(ResourcePaths.Planeswalkers))
            {
                DB db = SerializationFrontEnd.Accept<DB>(ResourcePaths.Planeswalkers);
                db.Init(false, true);

                for (int i = 0; i < db.Entities.Count; i++)
                {
                    Entity planeswalkerEntity = db.Entities[i];

                    entityList.Add(planeswalkerEntity);
                }
            }

            return entityList;
        }
    }
}
