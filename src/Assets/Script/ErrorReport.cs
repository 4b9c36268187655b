/*
 * Collects every Unity log message into one text, newest first. On the first exception it starts a
 * coroutine that deletes the stored screenshot file, emails the collected text and shows an error
 * box. After five seconds the coroutine destroys this component, and its OnDestroy quits the
 * application.
 */
using UnityEngine;
using System.Collections;

public class ErrorReport : MonoBehaviour {

    private bool isDone = false;
    private string debugText = string.Empty;

    private string postURL = string.Empty;

    void Awake()
    {
        Application.RegisterLogCallback(CaptureLog);
    }

    void OnDestroy()
    {
        Application.Quit();
    }

    IEnumerator SendDebugToServer()
    {
        string kScreenShot = string.Format("{0}/screenshot.png", @global.sFunction.getWriteFolder());
        utillity.StreamIO.removeFile(kScreenShot);

        yield return null;

        utillity.EMail.sendUsedUnityApi(@global.sValue.gFromEmail, "error reporting", debugText);

        E_OkBox.create("시스템 에러", "심각한 에러가 감지되었습니다. 종료후 다시 접속해 주세요!", null);

        yield return new WaitForSeconds(5);

        Destroy(this);
    }

    void CaptureLog(string condition, string stacktrace, LogType type)
    {
        string devider = ("------------------------------------------------------------------------------\r\n");
        // Each message is put in front with a divider, its log type and the time since startup, so
        // the most recent message appears at the top.
        debugText = devider + type.ToString() + " " + Time.realtimeSinceStartup.ToString() + "\r\n" + condition + "\r\n" + stacktrace + debugText;

        // isDone limits the report to the first exception; later messages are still collected but
        // not sent.
        if (type == LogType.Exception && !isDone)
        {
            isDone = true;
            StartCoroutine(SendDebugToServer());
            SomethingReallyBadHappened();
        }
    }

    void SomethingReallyBadHappened()
    {
    }
}
