// Stand-in for Unity's Rect: 2D rectangle from a position and a size.
namespace UnityEngine
{
    public struct Rect
    {
        public float x { get; }
        public float y { get; }
        public float width { get; }
        public float height { get; }

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public Vector2 position => new Vector2(x, y);
        public Vector2 size => new Vector2(width, height);
    }
}
