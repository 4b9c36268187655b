/*
 * Shows an on-screen log panel. Log cuts each incoming string into pieces sized to the scroll view
 * width. scrollText appends each piece to one combined text and records the pixel offset where the
 * piece starts and how many rows it takes. OnGUI draws that text inside a scroll view, but only
 * while the "Debug Log" toggle is on. Every measurement uses the GUIStyle, rectangles and row
 * height built in Awake, so Awake has to run before the first Log call. Once more than 100 entries
 * are held, the oldest are dropped and all offsets and the text are rebuilt.
 */
using UnityEngine;
using rennotia;

public class DebugLog : SingletonObject<DebugLog> {

    /// <summary>
    /// All kept entries joined together, each followed by "\r\n"; this single string is what OnGUI
    /// draws.
    /// </summary>
    protected string logText = string.Empty;

    /// <summary>
    /// Wrap width used when measuring an entry's height; it is read from Screen when the object is
    /// constructed.
    /// </summary>
    private int _TextWidth = Screen.width - 16;
    private int _TextHeight = Screen.height - 16;
    /// <summary>
    /// Pixel height of one text line in _Style, measured in Awake; every row count is multiplied by
    /// it to get pixel offsets.
    /// </summary>
    private float _RowHeight;
    private GUIStyle _Style;

    private Rect _ScrollRect;
    private Rect _ScrollArea;
    private Vector2 _ScrollPos = Vector2.zero;
    private int _ScrollWidth = Screen.width;
    private int _ScrollHeight = Screen.height;
    /// <summary>
    /// One record per displayed piece, in the order appended, so start offsets rise with the index.
    /// </summary>
    private rennotia.Vector<LogStrngInfo> logContain;

    /// <summary>
    /// Layout of one entry: the pixel offset where it starts, how many rows it covers, and its
    /// text.
    /// </summary>
    public class LogStrngInfo
    {
        public float _StartRowPos;
        public int _Row;

        public string _Text = string.Empty;
    }

    private Rect _toggleArea;
    private bool _IsToggle;
    private bool testButtonToggle = false;

    /// <summary>
    /// Measures the wrapped height of the text at _TextWidth and turns it into whole rows by
    /// truncating; for example a 47-pixel height with 18-pixel rows gives 2 rows.
    /// </summary>
    LogStrngInfo textAreaCalculation(float StartRowPos, string String)
    {
        LogStrngInfo logInfo = new LogStrngInfo();

        GUIContent GUIC = new GUIContent(String);

        float TotalHeight = _Style.CalcHeight(GUIC, _TextWidth);

        logInfo._Row = (int)(TotalHeight / _RowHeight);
        logInfo._Text = String;
        logInfo._StartRowPos = StartRowPos;

        return logInfo;
    }

    /// <summary>
    /// Walks backwards from index and returns the first entry whose start offset is at or before
    /// Pos; returns 0 if none matches.
    /// </summary>
    int upFinder(int index, float Pos)
    {
        for (int i = index; i >= 0; i--)
        {
            LogStrngInfo lg = logContain.get(i);

            if (lg._StartRowPos <= Pos)
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Walks forwards from index and returns the first entry whose start offset is at or past Pos;
    /// returns 0 if none matches.
    /// </summary>
    int downFinder(int index, float Pos)
    {
        for (int i = index; i < logContain.count; i++)
        {
            LogStrngInfo lg = logContain.get(i);

            if (lg._StartRowPos >= Pos)
            {
                return i;
            }
        }

        return 0;
    }

    // 로그 출력.
    public void Log(string Log)
    {
        // calculatorText returns null for null or empty input, so nothing is logged.
        string[] logArray = calculatorText(Log);
        if (logArray == null)
            return;

        for (int i = 0; i < logArray.Length; i++)
        {
            scrollText(logArray[i]);
        }
    }

    private void scrollText(string Log)
    {
        float updateRowPos = 0;

        if (logContain.count != 0)
        {
            // Trimming runs before the last entry is read, because trimming rewrites every start
            // offset.
            textAreaCalculation();

            LogStrngInfo PreLogStrngInfo = logContain.get(logContain.count - 1);
            // The new entry starts where the previous one ends: previous start plus previous rows
            // times row height.
            updateRowPos = PreLogStrngInfo._StartRowPos + (PreLogStrngInfo._Row * _RowHeight);
        }

        logText += Log + "\r\n";

        LogStrngInfo curLogStrngInfo = textAreaCalculation(updateRowPos, Log);
        logContain.push(curLogStrngInfo);

        // The end of the newest entry is the total content height of the scroll view.
        float volume = curLogStrngInfo._StartRowPos + (curLogStrngInfo._Row * _RowHeight);

        // 스크롤뷰이 사이즈 정보변경.
        _ScrollArea = new Rect(0, 0, Screen.width, volume);

        // When the content is taller than the visible text height, scroll so the newest line sits
        // at the bottom; for example volume 900 and height 700 set y to 200.
        if (volume > _TextHeight)
        {
            _ScrollPos.y = volume - _TextHeight;
        }
    }


    // 문자열 길이에 따른 길이 계산.
    private string[] calculatorText(string _text)
    {
        if (string.IsNullOrEmpty(_text))
            return null;

        GUIContent gc = new GUIContent(_text);
        Vector2 textSize = _Style.CalcSize(gc);

        // Number of pieces is how many whole view widths fit in the measured text width; text 2500
        // wide in a 1000-wide view gives 2, and anything narrower than the view gives 0, which is
        // raised to 1.
        int divCount = Mathf.FloorToInt(textSize.x / _ScrollRect.width);

        if (divCount == 0)
            divCount = 1;

        // Pieces are cut by character count, not by measured width: each holds Length / divCount
        // characters, and any remainder becomes a last, shorter piece.
        int divLength = _text.Length / divCount;

        rennotia.Vector<string> vChar = new rennotia.Vector<string>();

        while (_text.Length != 0)
        {
            if (_text.Length > divLength)
            {
                string s = _text.Substring(0, divLength);
                vChar.push(s);

                _text = _text.Remove(0, divLength);
            }
            else
            {
                string s = _text.Substring(0, _text.Length);
                vChar.push(s);

                _text = _text.Remove(0, _text.Length);
            }
        }

        return vChar.vValuesArray;
    }

    void Awake()
    {
        // The style has to exist before any CalcHeight or CalcSize call.
        _Style = new GUIStyle();

        _Style.fontSize = 15;
        _Style.normal.textColor = new Color(0, 0, 0);

        _ScrollRect = new Rect(0, 0, Screen.width, Screen.height);
        _ScrollArea = new Rect(0, 0, Screen.width, 0);
        _toggleArea = new Rect(Screen.width - 100, Screen.height - 50, 100, 50);

        logContain = new rennotia.Vector<LogStrngInfo>();

        GUIContent GUIC = new GUIContent("Log Start");
        // Row height comes from measuring a one-line sample at full screen width.
        _RowHeight = _Style.CalcHeight(GUIC, Screen.width);
    }

    /// <summary>
    /// Keeps only the newest 100 entries by removing the rest from the front, then rebuilds logText
    /// and restarts the offsets from 0 in order. It runs before each append, so at most 101 entries
    /// are held.
    /// </summary>
    void textAreaCalculation()
    {
        if (logContain.count <= 100)
        {
            return;
        }

        logContain.remove(0, logContain.count - 100);
        logText = string.Empty;

        float updateRowPos = 0.0f;
        LogStrngInfo logInfo = null;
        for (int i = 0; i < logContain.count; i++)
        {
            logInfo = logContain.get(i);
            logInfo._StartRowPos = updateRowPos;

            logText += logInfo._Text + "\r\n";

            updateRowPos += logInfo._Row * _RowHeight;
        }

        float volume = updateRowPos + (logInfo._Row * _RowHeight);

        // 스크롤뷰이 사이즈 정보변경.
        _ScrollArea = new Rect(0, 0, Screen.width, volume);

        if (volume > _TextHeight)
        {
            _ScrollPos.y = logInfo._StartRowPos - _TextHeight;
        }
    }


    void OnGUI()
    {
        // GUI.Toggle returns the state after this frame's input; a value different from the stored
        // one means the user clicked.
        if (GUI.Toggle(_toggleArea, testButtonToggle, "Debug Log") != testButtonToggle)
        {
            testButtonToggle = !testButtonToggle;

            if (testButtonToggle)
            {
                _IsToggle = true;
            }
            else
            {
                _IsToggle = false;
            }
        }

        if(_IsToggle)
        {
            Vector2 tempPos = Vector2.zero;
            // BeginScrollView returns the position after any user drag; it is stored back so the
            // next frame and scrollText continue from it.
            tempPos = GUI.BeginScrollView(_ScrollRect, _ScrollPos, _ScrollArea);
            {
                GUI.Box(_ScrollArea, logText, _Style);
            }
            GUI.EndScrollView();

            _ScrollPos = tempPos;
        }
    }
}
