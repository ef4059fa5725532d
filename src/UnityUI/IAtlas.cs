/*
 * Looks up sprites by name, with Contains letting callers check before calling GetSprite.
 */
namespace UnityUI
{
    public interface IAtlas
    {
        UnityEngine.Sprite GetSprite(string spriteName);

        bool Contains(string spriteName);
    }
}
