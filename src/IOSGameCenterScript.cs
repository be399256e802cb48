/*
 * Keeps one persistent object that signs the local player in to the platform social service and
 * posts scores to a single leaderboard. Awake keeps only one instance across scene loads and
 * starts authentication at once. The loginSuccessful flag set by that callback decides whether
 * PostScoreOnLeaderBoard reports the score directly or authenticates first.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;


public class IOSGameCenterScript : MonoBehaviour {

        public bool loginSuccessful;
        /// <summary>
        /// Set by the first Awake; later copies destroy themselves, so this points at the surviving
        /// object.
        /// </summary>
        public static IOSGameCenterScript instance;
        
        static Action<bool> callback;
        string leaderboardID = "com.infinity.equilibrium.leaderboard";

        private void Awake() {
            

                if(instance == null) {
                    instance = this;
                } else if (instance != this) {
                    // The return skips DontDestroyOnLoad and a second authentication for the
                    // duplicate object.
                    Destroy(gameObject);
                    return;
                }
                
                DontDestroyOnLoad(gameObject);
                AuthenticateUser();    
        }

        public void ShowLeaderboard()
        {
            Social.ShowLeaderboardUI();
        }

        public void setButtons()
        {
            
            // UIManager.instance must exist before this is called. Each call adds another
            // listener, so calling it twice opens the leaderboard twice per click.
            UIManager.instance.leaderBoardButton.onClick.AddListener(
               delegate{ShowLeaderboard();});

        }

        public void AuthenticateUser()
        {
            Social.localUser.Authenticate(success =>
            {
                if(success)
                {
                    // Nothing in this class sets the flag back to false, so once true it stays
                    // true.
                    loginSuccessful = true;

                    Debug.Log("success");
                }else
                {
                    //Device not logged in to GameCenter
                    Debug.Log("unsuccessful");

                }
            });
        }

        public void PostScoreOnLeaderBoard(int myScore)
        {
            if (loginSuccessful)
            {
                Social.ReportScore(myScore,leaderboardID, success =>
                {
                    if(success)
                    {
                        Debug.Log("Successfully uploaded");
                    }
                });
            }else
            {
                //User not authenticated yet, try to authenticate,then upload
                Social.localUser.Authenticate(success =>
                {
                    if (success)
                    {
                        loginSuccessful = true;
                        // The result of this retried report is ignored, unlike the direct path
                        // above, which logs success.
                        Social.ReportScore(myScore, leaderboardID, successful => { });
                    }else
                    {
                        //Device not logged in to GameCenter
                        Debug.Log("unsuccessful");
                    }
                });
            }
        }

        

       

      
}
