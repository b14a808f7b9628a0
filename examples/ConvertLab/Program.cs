/*
 * Reads the lab file named by the first argument and takes its version field through LitJson. A
 * major-2 file is deserialized into LabModel and printed as 1.0.0 JsonData. Any other version is
 * treated as 1.x and printed as a 2.0.0 LabModel.
 */
using System;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using LabDataConvert;
using LabModel_2_0_0;
using LitJson;

/// <summary>
/// 示例：读取箱内数据文件，按其version转换：1.x转为2.0.0并输出JSON，2.0.0转回1.0.0
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string text = File.ReadAllText(args[0]);
        JsonData fileData = JsonMapper.ToObject(text);
        string version = (string)fileData["version"];
        // IncludeFields is required because LabModel uses public fields, and the relaxed encoder
        // leaves Chinese text unescaped.
        JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        if (CompatibilityUtility.CompareVersion("2.0.0", version))
        {
            LabModel labModel = JsonSerializer.Deserialize<LabModel>(text, options);
            JsonData jsonData = (JsonData)CompatibilityUtility.ConvertData("1.0.0", version, labModel);
            Console.WriteLine(jsonData.ToJson());
        }
        else
        {
            LabModel labModel = (LabModel)CompatibilityUtility.ConvertData("2.0.0", version, fileData);
            Console.WriteLine(JsonSerializer.Serialize(labModel, options));
        }
    }
}
