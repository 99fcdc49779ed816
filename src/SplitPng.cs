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
        Sprite[] sprites = Resources.LoadAll<Sprite>(path);
        foreach (Sprite sprite in sprites)
        {
            // 保存成png
            SaveToPNG(sprite);
        }
    }

    void SaveToPNG(Sprite sprite)
    {
        Texture2D sheet = sprite.texture;
        Rect rect = sprite.textureRect;

        Debug.Log(sheet);
        Debug.Log(rect);
        // Create a new Texture2D with sprites rect size
        Texture2D texture = new Texture2D((int)rect.width, (int)rect.height);
        // Copy pixels for our sprite rect to the texture
        Color[] pixels = sheet.GetPixels((int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height);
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
