// Stand-in for UnityEngine.Camera (Unity engine): draws nothing; keeps its settings and does the real projection maths from its transform and the screen size.

namespace UnityEngine
{
    /// <summary>
    /// Unity's CameraClearFlags also has a Depth value, but this stub defines only these three.
    /// </summary>
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Nothing = 4
    }

    [System.Flags]
    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1
    }

    /// <summary>
    /// Unity's CameraType also has Preview, VR and Reflection, but this stub defines only Game and
    /// SceneView.
    /// </summary>
    [System.Flags]
    public enum CameraType
    {
        Game = 1,
        SceneView = 2
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Unity's MonoOrStereoscopicEye has Left, Right and Mono, while this stub's enum is empty.
        /// </summary>
        public enum MonoOrStereoscopicEye
        {
        }

        public enum StereoscopicEye
        {
            Left = 0,
            Right = 1
        }

        public delegate void CameraCallback(Camera cam);

        public static CameraCallback onPreCull;
        public static CameraCallback onPostRender;

        private float? _aspect;
        private Matrix4x4? _projection;
        private Matrix4x4? _world_to_camera;

        /// <summary>
        /// Unity gives the camera that is currently rendering, and null outside rendering, while
        /// this stub always gives null.
        /// </summary>
        public static Camera current
        {
            get { return null; }
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public bool allowHDR { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public bool useOcclusionCulling { get; set; } = true;
        public DepthTextureMode depthTextureMode { get; set; }
        public CameraType cameraType { get; set; } = CameraType.Game;

        public static Camera main
        {
            get
            {
                foreach (var camera in Object.FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                Rect r = rect;
                float xMin = Mathf.Clamp01(r.x) * w;
                float yMin = Mathf.Clamp01(r.y) * h;
                float xMax = Mathf.Clamp01(r.x + r.width) * w;
                float yMax = Mathf.Clamp01(r.y + r.height) * h;
                return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
            }
            set
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }

        public int pixelWidth
        {
            get { return (int)pixelRect.width; }
        }

        public int pixelHeight
        {
            get { return (int)pixelRect.height; }
        }

        /// <summary>
        /// Unity scales this width and scaledPixelHeight by the dynamic resolution factor, while
        /// this stub returns pixelWidth and pixelHeight unscaled.
        /// </summary>
        public int scaledPixelWidth
        {
            get { return pixelWidth; }
        }

        public int scaledPixelHeight
        {
            get { return pixelHeight; }
        }

        public float aspect
        {
            get
            {
                if (_aspect.HasValue)
                {
                    return _aspect.Value;
                }
                Rect r = pixelRect;
                return r.height > 0f ? r.width / r.height : 1f;
            }
            set { _aspect = value; }
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (_projection.HasValue)
                {
                    return _projection.Value;
                }
                if (orthographic)
                {
                    float half_width = orthographicSize * aspect;
                    return Matrix4x4.Ortho(-half_width, half_width, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
                }
                return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
            set { _projection = value; }
        }

        public void ResetProjectionMatrix()
        {
            _projection = null;
        }

        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                if (_world_to_camera.HasValue)
                {
                    return _world_to_camera.Value;
                }
                var t = transform;
                var camera_to_world = Matrix4x4.TRS(t.position, t.rotation, Vector3.one);
                return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * camera_to_world.inverse;
            }
            set { _world_to_camera = value; }
        }

        public Matrix4x4 cameraToWorldMatrix
        {
            get { return worldToCameraMatrix.inverse; }
        }

        /// <summary>
        /// Unity renders the camera here and raises onPreCull and onPostRender along the way, while
        /// this stub draws nothing and raises neither.
        /// </summary>
        public void Render()
        {
        }

        /// <summary>
        /// Unity directs later rendering of this camera into the given buffers, while this stub
        /// ignores both arguments.
        /// </summary>
        public void SetTargetBuffers(RenderBuffer colorBuffer, RenderBuffer depthBuffer)
        {
        }

        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView;
            nearClipPlane = other.nearClipPlane;
            farClipPlane = other.farClipPlane;
            orthographic = other.orthographic;
            orthographicSize = other.orthographicSize;
            depth = other.depth;
            cullingMask = other.cullingMask;
            eventMask = other.eventMask;
            clearFlags = other.clearFlags;
            backgroundColor = other.backgroundColor;
            targetTexture = other.targetTexture;
            rect = other.rect;
            allowHDR = other.allowHDR;
            allowMSAA = other.allowMSAA;
            useOcclusionCulling = other.useOcclusionCulling;
            depthTextureMode = other.depthTextureMode;
            _aspect = other._aspect;
            _projection = other._projection;
            _world_to_camera = other._world_to_camera;
            transform.SetPositionAndRotation(other.transform.position, other.transform.rotation);
            gameObject.layer = other.gameObject.layer;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 view = worldToCameraMatrix.MultiplyPoint(position);
            Vector4 clip = projectionMatrix * new Vector4(view.x, view.y, view.z, 1f);
            float w = clip.w != 0f ? clip.w : 1f;
            return new Vector3(clip.x / w * 0.5f + 0.5f, clip.y / w * 0.5f + 0.5f, -view.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var inverse_projection = projectionMatrix.inverse;
            float nx = position.x * 2f - 1f;
            float ny = position.y * 2f - 1f;
            Vector3 near = Unproject(inverse_projection, nx, ny, -1f);
            Vector3 far = Unproject(inverse_projection, nx, ny, 1f);
            float dz = far.z - near.z;
            float t = dz != 0f ? (-position.z - near.z) / dz : 0f;
            Vector3 view = near + (far - near) * t;
            return cameraToWorldMatrix.MultiplyPoint(view);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            float x = r.width != 0f ? (position.x - r.x) / r.width : 0f;
            float y = r.height != 0f ? (position.y - r.y) / r.height : 0f;
            return new Vector3(x, y, position.z);
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 end = ViewportToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
            return new Ray(origin, end - origin);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }

        private static Vector3 Unproject(Matrix4x4 inverse_projection, float x, float y, float z)
        {
            Vector4 v = inverse_projection * new Vector4(x, y, z, 1f);
            float w = v.w != 0f ? v.w : 1f;
            return new Vector3(v.x / w, v.y / w, v.z / w);
        }
    }
}
