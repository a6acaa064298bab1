/*
 * Four near-identical MonoBehaviours each report one achievement as fully complete to Unity's
 * Social API when the component starts, then log whether the platform accepted it. Putting one of
 * these components on an active object is what triggers its unlock. The classes differ only in the
 * achievement ID they send.
 */
using UnityEngine;




public class GameCenterAch1Unlock : MonoBehaviour
{

    /// <summary>
    /// Start runs once in a component's lifetime, before its first frame update, so each instance
    /// sends its report a single time; disabling and re-enabling the object does not send it again.
    /// </summary>
    void Start()
    {
        // Progress is a percentage, so 100.0 marks the achievement as unlocked rather than partly
        // advanced.
        Social.ReportProgress("exampleach1", 100.0, (bool result)
                                                => {
                              // The platform calls this back later. A false result only writes a
                              // log line, with no retry.
                              if (result)
                              {
                                  Debug.Log("achievement report success");
                              }
                              else
                              {
                                  Debug.Log("achievement report fail");
                              }

                              });
    }
}
public class GameCenterAch2Unlock : MonoBehaviour
{

    void Start()
    {

        Social.ReportProgress("exampleach2", 100.0, (bool result)
                                                => {
                              if (result)
                              {
                                  Debug.Log("achievement report success");
                              }
                              else
                              {
                                  Debug.Log("achievement report fail");
                              }

                              });
    }
}
public class GameCenterAch3Unlock : MonoBehaviour
{

    void Start()
    {
        Social.ReportProgress("exampleach3", 100.0, (bool result)
                                                => {
                              if (result)
                              {
                                  Debug.Log("achievement report success");
                              }
                              else
                              {
                                  Debug.Log("achievement report fail");
                              }

                              });
    }
}
public class GameCenterAch4Unlock : MonoBehaviour
{

    void Start()
    {
        Social.ReportProgress("exampleach4", 100.0, (bool result)
                                                => {
                              if (result)
                              {
                                  Debug.Log("achievement report success");
                              }
                              else
                              {
                                  Debug.Log("achievement report fail");
                              }

                              });
    }
}
