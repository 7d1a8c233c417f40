using UnityEngine;


#if UNITY_5_3_OR_NEWER
using UnityEngine.SceneManagement;
#endif
using DG.Tweening;

namespace Framework
{
    public class FloatingText : MonoBehaviour
    {
        [SerializeField]
        private GameObject _img_block;
        [SerializeField]
        private GameObject _img_crit;

        private Vector3 _vec_img_crit;
        private float _offset_img_crit;
        private float _offset_img_block;


        public Texture[] TextTextures;

        protected Camera text_camera;
        protected Animation ui_animation;

        protected bool is_active;

        protected Label3DText text;

        protected float duration = 1.0f;
        protected float elapsed;
        protected Vector3 original_position;
        protected Vector3 offset;
        
        protected float text_space = 0;
        protected float offset_x = 0f;
        protected float offset_y = 0f;
        protected float direction_x = 1f;
        protected EFloatingTextType type;

        public Label3DText TextLabel
        {
            get { return text; }
        }

        protected Transform _attached_transform;
        protected MeshRenderer _renderer;

        public Vector3 OriginalPosition
        {
            get { return original_position; }
        }

        [SerializeField]
        [HideInInspector]
        protected Vector3 m_AnimateOffset;

        public Vector3 AnimateVector
        {
            get { return m_AnimateOffset; }
        }

        [SerializeField]
        [HideInInspector]
        protected float m_AnimateSpace;

        // animate space

        public void Initialize(Camera camera = null)
        {
            if (is_initialized)
                return;
            is_initialized = true;
            if (text_camera == null)
            {
                text_camera = camera;
            }
            if (text == null)
            {
                text = GetComponent<Label3DText>();
                text.Initialize();
            }

            if(ui_animation == null)
            {
                ui_animation = GetComponent<Animation>();
            }

            if( _img_block == null)
            {
                _img_block = GameObject.Find("ImgBlock");
            }
            if(_img_crit == null)
            {
                _img_crit = GameObject.Find("ImgCrit");
                _vec_img_crit = _img_crit.transform.position;
            }
            
            _renderer = GetComponent<MeshRenderer>();
        }

        internal void Start()
        {

        }

        protected bool is_initialized = false;

        public void OnUpdate(float dt)
        {
            if (is_active)
            {
                if (offset != m_AnimateOffset)
                {
                    offset = m_AnimateOffset.y * transform.up * offset_y;
                }

                text.Space = m_AnimateSpace;

                elapsed += dt;

                _UpdatePosition();
            }
        }

        void _UpdatePosition()
        {
            if (_attached_transform == null)
            {
                return;
            }
            if (text_camera != null)
            {
                Camera main = text_camera.transform.parent.GetComponent<Camera>();
                Vector3 screen_pos = main.WorldToScreenPoint(_attached_transform.position);
                Vector3 pos = text_camera.ScreenToWorldPoint(screen_pos);

                transform.forward = text_camera.transform.forward;
                transform.parent.position = pos + offset + transform.right * offset_x + transform.up * offset_y;
            }
            else
            {
                transform.parent.position = original_position + offset + transform.right * offset_x + transform.up * offset_y;
            }

            _img_crit.transform.position = new Vector3(
                ui_animation.transform.position.x - _offset_img_crit, ui_animation.transform.position.y + 0.15f,
                ui_animation.transform.position.z);

            _img_block.transform.position = new Vector3(
                ui_animation.transform.position.x - _offset_img_block, _img_crit.transform.position.y + 0.3f,
                ui_animation.transform.position.z);
        }

        public void Show(string text, Transform attach_transform, float x_offset = 0f, float direction = 1f,
            EFloatingTextType type = EFloatingTextType.Normal)
        {
            if (this.text == null)
            {
                return;
            }

            transform.parent.position = attach_transform.position;

            is_active = true;
            gameObject.SetActive(is_active);
            this.text.Text = text;

            direction_x = direction;

            _attached_transform = attach_transform;
            m_AnimateOffset = offset = Vector3.zero;
            m_AnimateSpace = this.text.Space = -0.1f;
            offset_y = 0f;
            elapsed = 0f;

            if (ui_animation != null)
            {
                if (type == EFloatingTextType.Crit)
                {
                    ui_animation.Play("FontDamageCrit");
                    _img_crit.SetActive(true);
                    _img_block.SetActive(false);
                    _img_crit.transform.position = ui_animation.transform.position;
                    _offset_img_crit = -text.Length * 0.5f / 2.0f;
                }
                else if (type == EFloatingTextType.Bleed || type == EFloatingTextType.Poison)
                {
                    ui_animation.Play("FontDamageDebuffs");
                    _img_crit.SetActive(false);
                    _img_block.SetActive(false);
                }
                else if (type == EFloatingTextType.CritAndBlock)
                {
                    ui_animation.Play("FontDamageCrit");
                    _img_crit.SetActive(true);
                    _img_block.SetActive(true);
                    _img_crit.transform.position = ui_animation.transform.position;

                    _offset_img_crit = -text.Length * 0.6f / 2.0f;

                    _img_block.transform.position = ui_animation.transform.position;
                    _offset_img_block = text.Length * 0.6f + 1.25f;

                }
                else
                {
                    ui_animation.Play("FontDamageNormal");
                    _img_crit.SetActive(false);
                    _img_block.SetActive(false);
                }
            }

            if (_renderer != null)
            {
                if ((int)type >= 0 && (int)type < TextTextures.Length)
                {
                    Texture t = TextTextures[(int) type];
                    if (t != null)
                    {
                        if (Application.isPlaying)
                        {
                            _renderer.material.mainTexture = t;
                        }
                    }
                }
            }
            _UpdatePosition();
        }

        public void Hide()
        {
            is_active = false;
            gameObject.SetActive(is_active);
        }

        public void AddOffsetY(float rate)
        {
            offset_y += text.HeightInScene * rate;
        }

        public void SetOffsetY(float value)
        {
            offset_y = value;
        }

        public void SetOffsetX(float value)
        {
            offset_x = value;
        }

        public void SetShowType(EFloatingTextType _type)
        {
            type = _type;
        }

        public EFloatingTextType getShowType()
        {
            return type;
        }

        public bool Finish
        {
            get
            {
                if (ui_animation != null)
                {
                    return !ui_animation.isPlaying;
                }
                else
                {
                    return elapsed >= duration;
                }
            }
        }
    }
}
