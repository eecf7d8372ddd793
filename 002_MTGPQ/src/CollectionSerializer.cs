using System.Collections.Generic;
using System.IO;
using MTGPQ;

public class CollectionSerializer
{
    public static List<string> GetCardList()
    {
        var cardIds = new List<string>();
        foreach (string path in Directory.GetFiles(ResourcePaths.Cards, "*.bytes"))
        {
            cardIds.Add(Path.GetFileNameWithoutExtension(path));
        }

        return cardIds;
    }
}
