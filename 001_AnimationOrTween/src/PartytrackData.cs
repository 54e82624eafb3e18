using System;
using System.IO;
using UnityEngine;

namespace Party
{
    /// <summary>
    /// The ad-tracking events the game reports, each once per install: an event counts as played
    /// before when its file exists under the persistent data path, so the record outlives a
    /// restart and goes with DeleteAllFiles (account deletion).
    /// </summary>
    public class PartytrackData
    {
        /// <summary>
        /// The value is the event id sent to Partytrack. STAGE_01_COMPLETE to STAGE_10_COMPLETE
        /// follow one another, as the stage clear counts from the first.
        /// </summary>
        public enum Activity
        {
            FIRST_INPUT_NICKNAME = 1,
            FIRST_TUTORIAL_START,
            FIRST_TUTORIAL_A_COMPLETE,
            FIRST_TUTORIAL_B_COMPLETE,
            MISSION_NO1_START,
            FIRST_MISSION_ENTER,
            FIRST_GARAGE_ENTER,
            FIRST_CAR_TUNE,
            FIRST_CAR_COMPOUND,
            FIRST_CAR_SPLIT,
            FIRST_CAR_LIMIT_BREAK,
            FIRST_CARD_PURCHASE,
            FIRST_COUPON_BUY,
            FIRST_PREMIUM_COUPON_BUY,
            FIRST_CHOROQ_COUPON_BUY,
            FIRST_KIA_COUPON_BUY,
            FIRST_CREW_ENTER,
            FIRST_CREW_SCOUT,
            FIRST_LEAGUE_MAIN_ENTER,
            FIRST_LEAGUE_ENTER,
            FIRST_CUP_ENTER,
            FIRST_CUP_JOIN,
            FIRST_CLAN_ENTER,
            FIRST_CLAN_JOIN,
            FIRST_CLAN_RECORD,
            FIRST_CLAN_MISSION_ENTER,
            FIRST_CLAN_MISSION_START,
            FIRST_SPECIAL_MISSION_ENTER,
            FIRST_SPECIAL_MISSION_D1_START,
            FIRST_SPECIAL_MISSION_D2_START,
            FIRST_SPECIAL_MISSION_D3_START,
            FIRST_SPECIAL_MISSION_D4_START,
            FIRST_SPECIAL_MISSION_D5_START,
            FIRST_SPECIAL_MISSION_D6_START,
            STAGE_01_COMPLETE,
            STAGE_02_COMPLETE,
            STAGE_03_COMPLETE,
            STAGE_04_COMPLETE,
            STAGE_05_COMPLETE,
            STAGE_06_COMPLETE,
            STAGE_07_COMPLETE,
            STAGE_08_COMPLETE,
            STAGE_09_COMPLETE,
            STAGE_10_COMPLETE
        }

        private static PartytrackData m_instance = null;

        public static PartytrackData instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new PartytrackData();
                return m_instance;
            }
        }

        private static string FilePath(Activity activity)
        {
            return Application.persistentDataPath + "/Partytrack_" + activity + ".se";
        }

        public bool IsItPlayedBefore(Activity activity)
        {
            return File.Exists(FilePath(activity));
        }

        public void SetPlayed(Activity activity)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath(activity), string.Empty);
        }

        public static void DeleteAllFiles()
        {
            foreach (Activity activity in Enum.GetValues(typeof(Activity)))
            {
                if (File.Exists(FilePath(activity)))
                    File.Delete(FilePath(activity));
            }
        }
    }
}
