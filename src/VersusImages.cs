/*
 * Hands out a blank 1x1 texture for each monster and picture size, making it on the first request
 * and returning the cached one afterwards, and puts it on a sprite.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The monsters' versus pictures: blank placeholders, one per monster and size.
/// </summary>
public static class VersusImages
{
    static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

    public static Texture2D GetTexture(MonsterKind monsterKind, VersusImageKind imageKind)
    {
        // The key joins the two enum names with an underscore, so every key ends in "_Small"; a
        // new texture carries the key as its name.
        string name = monsterKind + "_" + imageKind;
        Texture2D texture;
        if (!textures.TryGetValue(name, out texture))
        {
            texture = new Texture2D(1, 1) { name = name };
            textures[name] = texture;
        }
        return texture;
    }

    public static void SetTexture(UI2DSprite sprite, ref MonsterKind monsterKind, VersusImageKind imageKind)
    {
        sprite.mainTexture = GetTexture(monsterKind, imageKind);
    }
}
