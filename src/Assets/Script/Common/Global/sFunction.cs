/*
 * Static helpers shared by the game. Scene switching keeps one live loader and runs its loading
 * coroutine on the install object. Text comes from the static database's translations. Files are
 * looked up in persistent data before streaming assets. Pixel-to-world conversions rest on
 * sValue's layout resolution and pixels per unit. The box geometry works on corner arrays:
 * getBoundConner fills them, getBounds turns any of them into an axis-aligned box, and isCollider,
 * pullBox2D, pushOutBox2D and InRect2D compare those boxes on x and y only. rennotia.sFunction and
 * utillity.sFunction inherit these statics so each namespace can call them by the short name.
 */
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
        /// <summary>
        /// The one live loader; setScene destroys it before making the next.
        /// </summary>
        private static SceneLoader gSceneLoader = null;

        //----------------------------------------------------------------------------------------------------
        // scene
        //----------------------------------------------------------------------------------------------------
        public static void setScene(define.SceneType _type)
        {
            // The old loader goes first; a scene type with no case leaves no loader at all, and
            // currentScene then returns null.
            if (null != gSceneLoader)
                gSceneLoader.destroy();

            switch (_type)
            {
                case define.SceneType.logo: gSceneLoader = new LogoSceneLoader(); break;
                case define.SceneType.main: gSceneLoader = new MainSceneLoader(); break;
                case define.SceneType.game: gSceneLoader = new GameSceneLoader(); break;
                default: gSceneLoader = null; return;
            }
            // The coroutine runs on sValue.gInstallObject, so that component must exist and be
            // active for the loading to start.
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
            // Logs only while sValue.gDebug is set, and through Unity's Debug.Log.
            if (sValue.gDebug)
                Debug.Log(_value);
        }

        public static string toString(string _format, params object[] _args)
        {
            return string.Format(_format, _args);
        }

        public static string moneyToString(ulong _value)
        {
            // N0 groups thousands and drops decimals in the current culture, so 1234567 becomes
            // "1,234,567" under English settings.
            return string.Format("{0:N0}", _value);
        }

        // the label text of the id in the static database's TextTranslation table
        public static string onLabelLoadText(int _id)
        {
            StaticDataInfomation kStatic = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
            // A missing database or id gives an empty string. The two-character sequence
            // backslash-n in stored text becomes a real line break.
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

        // true with the given percent of chance
        public static bool gacha(float _percent)
        {
            // The float Random.Range draws from 0 to 100 inclusive, so a percent of 0 or below is
            // never true, and 25 is true about a quarter of the time.
            return UnityEngine.Random.Range(0f, 100f) < _percent;
        }

        // the back key on the lobby: asks, and closes the app on yes
        public static void requestGameOut()
        {
            E_GameOut.create(string.Empty, onLabelLoadText(92), answerGameOut);
        }

        static void answerGameOut(bool _value)
        {
            // Only a yes closes the app; a no just leaves the question closed.
            if (_value)
                sValue.gInstallObject.goGameOut();
        }

        // true when the store version is newer than the running one
        public static bool isUpdateVersion(string _appVersion, string _storeVersion)
        {
            Version kApp, kStore;
            // An unparsable version on either side counts as no update. System.Version needs at
            // least major.minor, so "3" fails to parse.
            if (!Version.TryParse(_appVersion, out kApp) || !Version.TryParse(_storeVersion, out kStore))
                return false;
            // Versions compare part by part as numbers, so 1.2.10 is newer than 1.2.9, unlike a
            // string comparison.
            return kStore > kApp;
        }

        public static bool isAvailableNetwork
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }

        //----------------------------------------------------------------------------------------------------
        // files
        //----------------------------------------------------------------------------------------------------
        public static string getWriteFolder(string _name = "")
        {
            // With no name this returns the persistent data folder itself.
            return System.IO.Path.Combine(Application.persistentDataPath, _name);
        }

        public static string getStreamingAssetsFromWWW(string _name)
        {
            // Joined with a forward slash rather than Path.Combine, so the result keeps URL form
            // on every platform.
            return Application.streamingAssetsPath + "/" + _name;
        }

        // a file of the category's folder in the persistent data, else in the streaming assets
        public static byte[] getFileBuffer(string _path, string _category, string _code)
        {
            // A given _path wins over the category folder. For example, category "table" and code
            // "a.bin" look for table/a.bin under persistent data first.
            string kName = string.IsNullOrEmpty(_path) ? System.IO.Path.Combine(_category, _code) : System.IO.Path.Combine(_path, _code);
            string kFile = getWriteFolder(kName);
            if (!utillity.StreamIO.isExistFile(kFile))
                kFile = System.IO.Path.Combine(Application.streamingAssetsPath, kName);
            return utillity.StreamIO.isExistFile(kFile) ? utillity.StreamIO.getBuffer(kFile) : null;
        }

        //----------------------------------------------------------------------------------------------------
        // time
        //----------------------------------------------------------------------------------------------------
        // the world's step: game time scaled by sValue.gWorldTime (0 while the world stands)
        public static float worldTime { get { return Time.deltaTime * sValue.gWorldTime; } }
        /// <summary>
        /// Unscaled time keeps UI moving while Time.timeScale is 0.
        /// </summary>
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
            // For example, 100 pixels per unit gives 0.01.
            return 1f / sValue.gPixelToUnits;
        }

        // half the screen's height in world units
        public static float getCameraWorldSize()
        {
            // The orthographic size that fits the layout height. For example, a height of 1280 at
            // 100 pixels per unit gives 6.4.
            return sValue.gResolutionHeight * 0.5f / sValue.gPixelToUnits;
        }

        public static float pixelToWorld(float _pixel)
        {
            return _pixel / sValue.gPixelToUnits;
        }

        // the screen in world units, centred on the origin
        public static Rect worldRect()
        {
            float kWidth = pixelToWorld(sValue.gResolutionWidth), kHeight = pixelToWorld(sValue.gResolutionHeight);
            // For example, 720 by 1280 at 100 pixels per unit gives x from -3.6 and y from -6.4,
            // with size 7.2 by 12.8.
            return new Rect(-kWidth * 0.5f, -kHeight * 0.5f, kWidth, kHeight);
        }

        // the laid-out width over the screen's real width
        public static float getBaseWidthPerWidth()
        {
            // For example, a 720 layout on a 1080-wide screen gives about 0.667.
            return (float)sValue.gResolutionWidth / Screen.width;
        }

        public static Vector2 pixelToWorld(float _width, float _height)
        {
            return new Vector2(_width / sValue.gPixelToUnits, _height / sValue.gPixelToUnits);
        }

        public static int layerTypeToLayer(define.LayerType _type)
        {
            // The Unity layer must be named exactly like the enum value; otherwise NameToLayer
            // returns -1.
            return LayerMask.NameToLayer(_type.ToString());
        }

        public static define.LayerType layerToLayerType(int _layer)
        {
            define.LayerType kType;
            // A layer whose name is no LayerType falls back to ui.
            if (Enum.TryParse(LayerMask.LayerToName(_layer), out kType))
                return kType;
            return define.LayerType.ui;
        }

        // the render queue a layer's panels start at
        public static int getLayerDepthValue(define.LayerType _type)
        {
            // Layers sit 1000 queue slots apart, so an enum value of 2 starts at 7000 and a higher
            // enum value draws above a lower one.
            return 5000 + (int)_type * 1000;
        }

        //----------------------------------------------------------------------------------------------------
        // transforms
        //----------------------------------------------------------------------------------------------------
        // puts the child under the parent, keeping its local place
        public static void lockedTransformFromParent(Transform _parent, Transform _child)
        {
            // worldPositionStays false keeps the local values, so the child's world place follows
            // the new parent.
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
            // Destroy takes effect at the end of the frame, so the children still count and show
            // until then.
            for (int i = _trans.childCount - 1; i >= 0; --i)
                UnityEngine.Object.Destroy(_trans.GetChild(i).gameObject);
        }

        public static Vector3 toVector3(Vector3 _value, int _z)
        {
            return new Vector3(_value.x, _value.y, _z);
        }

        public static Vector3 toVector3(float _x, float _y)
        {
            return new Vector3(_x, _y, 0f);
        }

        public static Vector3 toVector3(float _x, float _y, float _z)
        {
            return new Vector3(_x, _y, _z);
        }

        public static Vector2 toVector2(float _x, float _y)
        {
            return new Vector2(_x, _y);
        }

        // a vector that stands for nothing: not a number, or the empty vector
        public static bool isEmptyVector(Vector3 _value)
        {
            // Only x and y are checked for NaN; z matters only in the comparison with
            // gEmptyVector3, which Unity's == makes approximate.
            return float.IsNaN(_value.x) || float.IsNaN(_value.y) || _value == sValue.gEmptyVector3;
        }

        // the signed angle in degrees from one direction to the other, about z
        public static float vectorFromAngle(Vector3 _from, Vector3 _to)
        {
            // atan2 of the 2D cross and dot products gives -180 to 180, with positive meaning
            // counterclockwise. For example, from (1,0) to (0,1) the cross is 1 and the dot is 0,
            // which gives 90.
            return Mathf.Atan2(_from.x * _to.y - _from.y * _to.x, _from.x * _to.x + _from.y * _to.y) * Mathf.Rad2Deg;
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
            // All four corners take the minimum z, so the result is a flat rectangle.
            Vector3 kMin = _bounds.min, kMax = _bounds.max;
            _conner[0] = new Vector3(kMin.x, kMin.y, kMin.z);
            _conner[1] = new Vector3(kMin.x, kMax.y, kMin.z);
            _conner[2] = new Vector3(kMax.x, kMax.y, kMin.z);
            _conner[3] = new Vector3(kMax.x, kMin.y, kMin.z);
            return _conner;
        }

        // the corners of the bounds in the transform's space, in the world
        public static Vector3[] getBoundConner(Transform _trans, Bounds _bounds, ref Vector3[] _conner)
        {
            getBoundConner(_bounds, ref _conner);
            // The bounds are read as local to _trans; TransformPoint applies its position,
            // rotation and scale to each corner.
            for (int i = 0; i < _conner.Length; ++i)
                _conner[i] = _trans.TransformPoint(_conner[i]);
            return _conner;
        }

        // the camera's view corners in world space
        public static Vector3[] getBoundConner(Camera _camera)
        {
            return NGUITools.getWorldCorners(_camera);
        }

        public static Bounds getBounds(Vector3[] _conner)
        {
            // Starts as a zero-size box at the first corner and grows by the rest; an empty array
            // throws.
            Bounds kBounds = new Bounds(_conner[0], Vector3.zero);
            for (int i = 1; i < _conner.Length; ++i)
                kBounds.Encapsulate(_conner[i]);
            return kBounds;
        }

        // grows the bounds by the renderer's
        public static Bounds getBoundsEncapsulate(Renderer _renderer, ref Bounds _bounds)
        {
            if (null == _renderer)
                return _bounds;
            // A bounds with zero size and zero centre counts as unset and is replaced, so the
            // origin is not pulled into the result.
            if (_bounds.size == Vector3.zero && _bounds.center == Vector3.zero)
                _bounds = _renderer.bounds;
            else
                _bounds.Encapsulate(_renderer.bounds);
            return _bounds;
        }

        // true when the boxes of the two corner sets overlap
        public static bool isCollider(Vector3[] _a, Vector3[] _b)
        {
            Bounds kA = getBounds(_a), kB = getBounds(_b);
            // Touching edges count as overlap because of the <= and >= tests.
            return kA.min.x <= kB.max.x && kA.max.x >= kB.min.x && kA.min.y <= kB.max.y && kA.max.y >= kB.min.y;
        }

        // true when the two colliders' boxes touch
        public static bool boxCollider2D(BasicCollider _a, BasicCollider _b)
        {
            // A null collider on either side counts as no contact.
            if (null == _a || null == _b)
                return false;
            return _a.collider2d.isCollusion(_b.collider2d);
        }

        // the move that brings the corners back inside the box
        public static Vector3 pullBox2D(Vector3[] _box, Vector3[] _conner)
        {
            Bounds kBox = getBounds(_box), kIn = getBounds(_conner);
            Vector3 kMove = Vector3.zero;
            // Each axis is fixed on its own, with the low side tested first. For a box x from 0 to
            // 10 and corners from 12 to 14, the move is -4.
            if (kIn.min.x < kBox.min.x) kMove.x = kBox.min.x - kIn.min.x;
            else if (kIn.max.x > kBox.max.x) kMove.x = kBox.max.x - kIn.max.x;
            if (kIn.min.y < kBox.min.y) kMove.y = kBox.min.y - kIn.min.y;
            else if (kIn.max.y > kBox.max.y) kMove.y = kBox.max.y - kIn.max.y;
            return kMove;
        }

        // the shortest move that takes the other box out of this one
        public static Vector3 pushOutBox2D(Vector3[] _self, Vector3[] _other)
        {
            Bounds kSelf = getBounds(_self), kOther = getBounds(_other);
            // Boxes that do not overlap need no move.
            if (!isCollider(_self, _other))
                return Vector3.zero;
            // For self x from 0 to 4 and other from 3 to 6: left is -6 and right is 1, so x takes
            // 1. Moving the other box by that amount places its left edge on self's right edge.
            float kLeft = kSelf.min.x - kOther.max.x, kRight = kSelf.max.x - kOther.min.x;
            float kDown = kSelf.min.y - kOther.max.y, kUp = kSelf.max.y - kOther.min.y;
            float kX = Mathf.Abs(kLeft) < Mathf.Abs(kRight) ? kLeft : kRight;
            float kY = Mathf.Abs(kDown) < Mathf.Abs(kUp) ? kDown : kUp;
            // Only the axis with the smaller push is used; on a tie the y push is chosen.
            return Mathf.Abs(kX) < Mathf.Abs(kY) ? new Vector3(kX, 0f, 0f) : new Vector3(0f, kY, 0f);
        }

        // the position held inside the rectangle of the corners
        public static Vector3 InRect2D(Vector3[] _rect, Vector3 _position)
        {
            Bounds kRect = getBounds(_rect);
            // z passes through unchanged; only x and y are held to the rectangle.
            return new Vector3(Mathf.Clamp(_position.x, kRect.min.x, kRect.max.x), Mathf.Clamp(_position.y, kRect.min.y, kRect.max.y), _position.z);
        }

        // gives the object a box collider around its sprite, once
        public static BoxCollider2D boxCollider2D(GameObject _target, GameObject _from)
        {
            BoxCollider2D kCollider = _target.GetComponent<BoxCollider2D>();
            // An existing collider comes back untouched and its size is not refreshed from the
            // sprite.
            if (null != kCollider)
                return kCollider;
            UISprite kSprite = _from.GetComponent<UISprite>();
            if (null == kSprite)
                return null;
            kCollider = _target.AddComponent<BoxCollider2D>();
            // The size is the sprite's width and height in widget units, with no offset, so the
            // box is centred on the target's origin.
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

public class sFunction : behavior.sFunction { }

namespace rennotia { public class sFunction : global.sFunction { } }
namespace utillity { public class sFunction : global.sFunction { } }
