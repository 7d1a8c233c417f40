//当前三级场景管理器
namespace Framework
{
    public class CurrentSceneHelper
    {
        //声明一个静态的实例
        public static CurrentSceneHelper _instance;
        private object _scene_data;

        private Type_Scene _current_scene = Type_Scene.Type_Normal;
        /// <summary>
        /// Plain fields, not linked to Current_Scene.
        /// </summary>
        public int SceneType;
        public int SceneId;

        public static CurrentSceneHelper Instance {
            get
            {
                // Created lazily on first access; because _instance is public, code that sets it
                // to null gets a fresh helper with default values on the next access.
                return _instance ?? (_instance = new CurrentSceneHelper());
            }
        }

        //属性
        public Type_Scene Current_Scene
        {
            get { return _current_scene; }
            set { _current_scene = value; }
        }
    }
}
