// Stand-in for the Unity engine (not part of the game): meshes, sprites, textures, sound and the
// camera. Nothing is drawn; the host reads the meshes and the sound counts for its screen.
namespace UnityEngine {
    public class Mesh : Object {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];

        public void Clear() {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
        }

        public void Optimize() { }
        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component {
        private Mesh instance;
        public Mesh mesh { get { return instance ?? (instance = new Mesh()); } }
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    /// <summary>A blank placeholder for the game's art.</summary>
    public class Sprite : Object { }

    /// <summary>A blank placeholder for the game's art.</summary>
    public class Texture : Object { }

    /// <summary>A blank placeholder for the game's GUI skin.</summary>
    public class GUISkin : Object { }

    public class AudioSource : Behaviour {
        public float volume = 1;
        /// <summary>How often Play was called since the host last read it.</summary>
        public int plays;

        public void Play() { plays++; }
    }

    /// <summary>An orthographic camera looking along +z over the whole screen.</summary>
    public class Camera : Behaviour {
        public float orthographicSize = 5;

        public static Camera main {
            get {
                foreach (GameObject o in Host.objects) {
                    Camera camera = o.GetComponent<Camera>();
                    if (camera != null) return camera;
                }
                return null;
            }
        }

        /// <summary>From the pixel's point on the camera's plane, along +z.</summary>
        public Ray ScreenPointToRay(Vector3 position) {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, 0);
            return new Ray(transform.position + offset, new Vector3(0, 0, 1));
        }
    }
}
