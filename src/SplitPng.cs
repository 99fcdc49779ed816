using System.IO;
using UnityEngine;

/// <summary>
/// Cuts every sprite found under a Resources path into its own PNG file, once, when the scene
/// starts.
/// </summary>
public class SplitPng : MonoBehaviour
{
    public string path;
    void Start()
    {
        // 获取资源中的图片
        Sprite[] sps = Resources.LoadAll<Sprite>(path);
        foreach (Sprite sprite in sps)
        {
            // 保存成png
            SaveToPNG(sprite);
        }
    }

    void SaveToPNG(Sprite sprite)
    {
        Texture2D tex = sprite.texture;
        Rect rec = sprite.textureRect;

        Debug.Log(tex);
        Debug.Log(rec);
        // Create a new Texture2D with sprites rect size
        Texture2D texture = new Texture2D((int)rec.width, (int)rec.height);
        // Copy pixels for our sprite rect to the texture
        Color[] pixels = tex.GetPixels((int)rec.x, (int)rec.y, (int)rec.width, (int)rec.height);
        texture.SetPixels(pixels);

        // 把图片保存成png
        byte[] data = texture.EncodeToPNG();
        Destroy(texture);
        // Writes into a tmp folder under the Assets folder; the folder must already exist, or
        // WriteAllBytes throws.
        File.WriteAllBytes(Application.dataPath + "/tmp/" + sprite.name + ".png", data);
        Debug.Log(Application.dataPath + sprite.name);
    }
}
