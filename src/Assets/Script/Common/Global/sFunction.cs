using System;
using System.Collections;
using UnityEngine;

namespace global
{
    //----------------------------------------------------------------------------------------------------
    // the game's shared functions; root, rennotia, utillity and behavior reach them through their own sFunction
    //----------------------------------------------------------------------------------------------------
    public class sFunction
    {
        private static SceneLoader gSceneLoader = null;

        //----------------------------------------------------------------------------------------------------
        // scene
        //----------------------------------------------------------------------------------------------------
        public static void setScene(define.SceneType _type)
        {
            if (null != gSceneLoader)
                gSceneLoader.destroy();

            switch (_type)
            {
                case define.SceneType.logo: gSceneLoader = new LogoSceneLoader(); break;
                case define.SceneType.main: gSceneLoader = new MainSceneLoader(); break;
                default: gSceneLoader = null; return;
            }
            sValue.gInstallObject.StartCoroutine(gSceneLoader.loadScene());
        }

        public static SceneLoader currentScene { get { return gSceneLoader; } }

        // runs the coroutine, then the caller
        public static void ExecuteAfterCoroutine(IEnumerator _coroutine, Action _caller)
        {
            EventActionMgr.eventPush(EventAction.createCoroutine(_coroutine, EventAction.createWithNone(_caller)));
        }

        //----------------------------------------------------------------------------------------------------
        // text
        //----------------------------------------------------------------------------------------------------
        public static void debugLog(string _value)
        {
            if (sValue.gDebug)
                Debug.Log(_value);
        }

        public static string toString(string _format, params object[] _args)
        {
            return string.Format(_format, _args);
        }

        public static string moneyToString(ulong _value)
        {
            return string.Format("{0:N0}", _value);
        }

        // the label text of the id in the static database's TextTranslation table
        public static string onLabelLoadText(int _id)
        {
            StaticDataInfomation kStatic = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
            staticData.TextTranslation kText = null == kStatic ? null : kStatic.textTranslations.get((ulong)_id);
            return null == kText ? string.Empty : kText.value.Replace("\\n", "\n");
        }

        public static string objectToJson(object _value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(_value);
        }

        public static T jsonToClass<T>(string _json)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(_json);
        }

        // true when the store version is newer than the running one
        public static bool isUpdateVersion(string _appVersion, string _storeVersion)
        {
            Version kApp, kStore;
            if (!Version.TryParse(_appVersion, out kApp) || !Version.TryParse(_storeVersion, out kStore))
                return false;
            return kStore > kApp;
        }

        public static bool isAvailableNetwork
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }

        //----------------------------------------------------------------------------------------------------
        // files
        //----------------------------------------------------------------------------------------------------
        public static string getWriteFolder(string _name)
        {
            return System.IO.Path.Combine(Application.persistentDataPath, _name);
        }

        public static string getStreamingAssetsFromWWW(string _name)
        {
            return Application.streamingAssetsPath + "/" + _name;
        }

        // a file of the category's folder in the persistent data, else in the streaming assets
        public static byte[] getFileBuffer(string _path, string _category, string _code)
        {
            string kName = string.IsNullOrEmpty(_path) ? System.IO.Path.Combine(_category, _code) : System.IO.Path.Combine(_path, _code);
            string kFile = getWriteFolder(kName);
            if (!utillity.StreamIO.isExistFile(kFile))
                kFile = System.IO.Path.Combine(Application.streamingAssetsPath, kName);
            return utillity.StreamIO.isExistFile(kFile) ? utillity.StreamIO.getBuffer(kFile) : null;
        }

        //----------------------------------------------------------------------------------------------------
        // time
        //----------------------------------------------------------------------------------------------------
        public static float worldTime { get { return Time.deltaTime; } }
        public static float uiTime { get { return Time.unscaledDeltaTime; } }

        //----------------------------------------------------------------------------------------------------
        // screen and layers
        //----------------------------------------------------------------------------------------------------
        public static Resolution getResolusion()
        {
            Resolution kResolution = new Resolution();
            kResolution.width = sValue.gResolutionWidth;
            kResolution.height = sValue.gResolutionHeight;
            return kResolution;
        }

        // world units of one pixel
        public static float getResolusionPerUnits()
        {
            return 1f / sValue.gPixelToUnits;
        }

        // half the screen's height in world units
        public static float getCameraWorldSize()
        {
            return sValue.gResolutionHeight * 0.5f / sValue.gPixelToUnits;
        }

        public static Vector2 pixelToWorld(float _width, float _height)
        {
            return new Vector2(_width / sValue.gPixelToUnits, _height / sValue.gPixelToUnits);
        }

        public static int layerTypeToLayer(define.LayerType _type)
        {
            return LayerMask.NameToLayer(_type.ToString());
        }

        public static define.LayerType layerToLayerType(int _layer)
        {
            define.LayerType kType;
            if (Enum.TryParse(LayerMask.LayerToName(_layer), out kType))
                return kType;
            return define.LayerType.ui;
        }

        // the render queue a layer's panels start at
        public static int getLayerDepthValue(define.LayerType _type)
        {
            return 5000 + (int)_type * 1000;
        }

        //----------------------------------------------------------------------------------------------------
        // transforms
        //----------------------------------------------------------------------------------------------------
        // puts the child under the parent, keeping its local place
        public static void lockedTransformFromParent(Transform _parent, Transform _child)
        {
            _child.SetParent(_parent, false);
        }

        public static void initTansform(Transform _trans)
        {
            _trans.localPosition = Vector3.zero;
            _trans.localRotation = Quaternion.identity;
            _trans.localScale = Vector3.one;
        }

        public static void allRemoveChild(Transform _trans)
        {
            for (int i = _trans.childCount - 1; i >= 0; --i)
                UnityEngine.Object.Destroy(_trans.GetChild(i).gameObject);
        }

        public static Vector3 toVector3(Vector3 _value, int _z)
        {
            return new Vector3(_value.x, _value.y, _z);
        }

        public static Vector2 toVector2(Vector3 _value)
        {
            return new Vector2(_value.x, _value.y);
        }

        //----------------------------------------------------------------------------------------------------
        // bounds
        //----------------------------------------------------------------------------------------------------
        // the corners of the bounds: left-bottom, left-top, right-top, right-bottom
        public static Vector3[] getBoundConner(Bounds _bounds, ref Vector3[] _conner)
        {
            Vector3 kMin = _bounds.min, kMax = _bounds.max;
            _conner[0] = new Vector3(kMin.x, kMin.y, kMin.z);
            _conner[1] = new Vector3(kMin.x, kMax.y, kMin.z);
            _conner[2] = new Vector3(kMax.x, kMax.y, kMin.z);
            _conner[3] = new Vector3(kMax.x, kMin.y, kMin.z);
            return _conner;
        }

        // the camera's view corners in world space
        public static Vector3[] getBoundConner(Camera _camera)
        {
            return NGUITools.getWorldCorners(_camera);
        }

        public static Bounds getBounds(Vector3[] _conner)
        {
            Bounds kBounds = new Bounds(_conner[0], Vector3.zero);
            for (int i = 1; i < _conner.Length; ++i)
                kBounds.Encapsulate(_conner[i]);
            return kBounds;
        }

        // gives the object a box collider around its sprite, once
        public static BoxCollider2D boxCollider2D(GameObject _target, GameObject _from)
        {
            BoxCollider2D kCollider = _target.GetComponent<BoxCollider2D>();
            if (null != kCollider)
                return kCollider;
            UISprite kSprite = _from.GetComponent<UISprite>();
            if (null == kSprite)
                return null;
            kCollider = _target.AddComponent<BoxCollider2D>();
            kCollider.size = new Vector2(kSprite.width, kSprite.height);
            return kCollider;
        }

        public static void copyMaterial(Material _from, Material _to)
        {
            _to.CopyPropertiesFromMaterial(_from);
        }

        // a widget parent gets its own panel, or gives it back
        public static void changedPanelFromWidget(GameObject _target, bool _value)
        {
            UIPanel kPanel = _target.GetComponent<UIPanel>();
            if (_value && null == kPanel)
                _target.AddComponent<UIPanel>();
            else if (!_value && null != kPanel)
                UnityEngine.Object.Destroy(kPanel);
        }
    }
}

public class sFunction : global.sFunction { }

namespace rennotia { public class sFunction : global.sFunction { } }
namespace utillity { public class sFunction : global.sFunction { } }
