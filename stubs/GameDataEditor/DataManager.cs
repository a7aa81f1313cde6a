// Stand-in for the Game Data Editor runtime: reads the game's data file and fills typed records.
using System.IO;
using System.Text.Json;

namespace GameDataEditor;

public class DataManager
{
    private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
    private JsonElement root;

    public DataManager(string path)
    {
        root = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
    }

    public bool TryGetCustom<T>(string key, out T record)
    {
        JsonElement value;
        bool found = root.TryGetProperty(key, out value);
        record = found ? value.Deserialize<T>(options) : default(T);
        return found;
    }
}
