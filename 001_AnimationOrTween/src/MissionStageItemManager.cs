/*
 * Sets up one stage entry in a mission list and animates its state changes. SetMissionRaceInfo and
 * SetSpMissionRaceInfo read race values, load the track thumbnail and, inside the load callback,
 * fill labels and condition icons. They then call SetMissionStageAnimation to lay out the widgets
 * for the given ItemState, and afterwards fire onItemReady once. The two NEED_ANIMATION states
 * leave widgets in starting poses. StartRaceCompleteAnimation or StartTurnOnRaceAnimation then
 * tweens from those poses, each step starting the next through NGUI onFinished delegates. Clicks
 * on the Go button are passed to a UIMissionStage three parents up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// Every public widget field is used without a null check, so each must be assigned in the
/// Inspector before a Set coroutine or an animation method runs.
/// </summary>
public class MissionStageItemManager : MonoBehaviour {

    /// <summary>
    /// モデル外レースアイテムの状態
    /// </summary>
    public enum ItemState {
        /// <summary>
        /// Starting layout for StartRaceCompleteAnimation: the On and Clear backgrounds are both
        /// active, so fading On out reveals Clear, and the rank panel stays hidden until the tween
        /// shows it.
        /// </summary>
        NEED_ANIMATION_CLEARED,     // クリア済みになるアニメーションが必要
        /// <summary>
        /// Starting layout for StartTurnOnRaceAnimation: the On background sits at alpha 0 over
        /// Clear, and the Go button is squashed to zero height behind the disable overlay.
        /// </summary>
        NEED_ANIMATION_TURN_ON,     // ターンオンになるアニメーションが必要
        /// <summary>
        /// Final pose for a finished race: the Clear background and rank panel are shown, and the
        /// Go button and its collider are off.
        /// </summary>
        CLEARED,                    // クリア済み
        /// <summary>
        /// Playable pose: the On background and an active, clickable Go button, with the rank panel
        /// hidden.
        /// </summary>
        TURN_ON,                    // ターンオン
        /// <summary>
        /// Locked pose: the disabled background and overlay, with no clickable Go button.
        /// </summary>
        DISABLE                     // ディセーブル
    }

    // ===== アイテムコンポーネント ===== //

    public UISprite m_spStageBgClear;               // クリア済み背景
    public UISprite m_spStageBgOn;                  // ターンオン背景
    public UISprite m_spStageBgDisable;             // ディセーブル背景
    
    public UISprite m_spMapAttribLeft;              // 路面・天候画像左側
    public UISprite m_spMapAttribRight;             // 路面・天候画像右側
    public UILabel m_lbTrackName;                   // コース名称
    public UILabel m_lbTrackLapCnt;                 // 周回数

    public UILabel m_lbTrackLap;                    // 週名

    public UITexture m_txTrackThumb;                // コースサムネイル
    public UISprite m_spHurdle;                     // ハードル
    public UISprite m_spRain;                       // 雨
    /// <summary>
    /// Badge turned on only by SetMissionRaceInfo, when the stage value read there is zero and the
    /// track is flagged new.
    /// </summary>
    public UISprite m_spNew;

    public UILabel m_lbMissionMode;                 // ミッションモード
    public UILabel m_lbMissionDetail;               // ミッション詳細

    public UISprite m_spCarRecomGrade;              // 推奨カーグレード
    /// <summary>
    /// Receives the recommended level number; m_lbCarRecomLv and m_lbCarRecom are not written by
    /// this class.
    /// </summary>
    public UILabel m_lbCarRecomLvCnt;
    public UILabel m_lbCarRecomLv;
    public UILabel m_lbCarRecom;                    // 推奨カーグレードLv

    public UISprite m_spButtonDisable;              // GOボタンディセーブル
    public GameObject m_goButtonGo;                 // GOボタン
    /// <summary>
    /// Go button background: hidden in NEED_ANIMATION_CLEARED, shown in NEED_ANIMATION_TURN_ON, and
    /// left unchanged by the other states.
    /// </summary>
    public UISprite m_spButtonGoBg;

    /// <summary>
    /// The states toggle this sprite's parent, and the rank effect scales and fades that parent, so
    /// the background and the rank sprite must share it.
    /// </summary>
    public UISprite m_spResultRankBg;               // クリアランク背景
    public UISprite m_spResultRank;                 // クリアランク

    /// <summary>
    /// Stays -1 until a Set coroutine runs; the same number is the key for the race-condition table
    /// lookup.
    /// </summary>
    private int m_raceNo = -1;                      // レースNo


    /// <summary>
    /// Raised after the thumbnail load finishes and then cleared, so a listener must subscribe
    /// again before each Set call to be notified.
    /// </summary>
    public event OnItemReady onItemReady;
    public delegate void OnItemReady();

    public int raceNo {
        get { return m_raceNo; }
    }

    void Start() {
    }

    void Update() {
    }


    /// <summary>
    /// 新規FIXレーステーブルを参照し、レースがNEWかどうかを取得する
    /// </summary>
    /// <param name="track_no">コース番号</param>
    /// <returns></returns>
    bool IsNewTrack(int track_no) {
        // Reads the new-track flag from RankData's singleton; it is only consulted when the stage
        // value below is zero.
        return RankData.instance.GetMissionIsNewTrackTable(track_no);
    }

    /// <summary>
    /// ミッションレース情報表示設定
    /// </summary>
    /// <param name="raceNo">レースNo</param>
    /// <param name="raceInfo">レースGameDB情報</param>
    /// <param name="current_info">進捗プレイヤー情報</param>
    /// <param name="state">状態</param>
    /// <returns></returns>
    public IEnumerator SetMissionRaceInfo(int raceNo, game_stage_race_info raceInfo, player_stage_current_info current_info, ItemState state) {
        // Stored before the asynchronous load, so raceNo is already valid while the thumbnail is
        // still loading.
        m_raceNo = raceNo;
        // ミッションレースのマスタ情報を取得
        int mode_no     = raceInfo.GetPropTable(211);       // 走行モード番号
        int track_no    = raceInfo.GetPropTable(308);       // コース番号
        int weather     = raceInfo.GetPropTable(182);       // 天気条件
        int road        = raceInfo.GetPropTable(476);       // 路面条件
        int reward_no   = raceInfo.GetPropTable(387);       // 報酬番号
        int direction   = raceInfo.GetPropTable(191);       // 方向
        int lap         = raceInfo.GetPropTable(357);       // 周回
        int condition_no = raceInfo.GetPropTable(422);      // 条件番号
        int recommendGrade = raceInfo.GetPropTable(612);    //推奨グレード
        int recommendLevel = raceInfo.GetPropTable(613);    //推奨レベル
        int obstacles = raceInfo.GetPropTable(477);         //障害の有無

        // The stage comes from StageManager's current stage, not from raceInfo.
        int stageNo = StageManager.instance.stageNo;
        // The stage number is cast to short to index the player's stage table, and that entry's
        // value decides whether the NEW badge may appear.
        int completeCount = StageManager.instance.player_stage_table.GetStageTable()[(short)stageNo].GetPropTable(358);
        // Both conditions must hold: completeCount 0 with a track flagged new shows the badge,
        // while completeCount 1 leaves the badge as it already was.
        if (completeCount == 0 && IsNewTrack(track_no)) {
            m_spNew.gameObject.SetActive(true);
        }
        //サムネイル変更
         yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail",
                                                                   "league_stage_" + track_no.ToString() + "_s",
                                                                   (Texture2D texture) => {
                                                                       // Everything in this callback runs only once the
                                                                       // texture has arrived; for example, track_no 5 loads
                                                                       // "league_stage_5_s" from the TrackThumbnail bundle.
                                                                       m_txTrackThumb.gameObject.SetActive(true);
                                                                       // A new Material with the Unlit/Transparent Colored
                                                                       // shader is created for the thumbnail on each call.
                                                                       m_txTrackThumb.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                                                                       m_txTrackThumb.mainTexture = texture;

                                                                       //推奨グレード,レベル
                                                                       m_spCarRecomGrade.spriteName = "popup_c" + (recommendGrade - 1).ToString();
                                                                       // The grade sprite set just above is offset by one,
                                                                       // so recommendGrade 3 selects "popup_c2"; the level
                                                                       // label shows the level unchanged.
                                                                       m_lbCarRecomLvCnt.text = recommendLevel.ToString();

                                                                       // 走行条件テーブル情報保存
                                                                       tellalix.protocol.game_race_condition_table_info raceCondition;
                                                                       // If raceNo has no entry in the condition table, the
                                                                       // callback returns here. The track name, mission
                                                                       // labels, icons and state layout then stay as they
                                                                       // were, SetMissionStageAnimation is not called, and
                                                                       // onItemReady still fires after the load.
                                                                       if (!StageManager.instance.raceConTable.GetRaceConditionTable((short)raceNo,
                                                                                                                                      out raceCondition)) {
                                                                           return;
                                                                       }

                                                                       // ドリフトの達成条件の場合は達成値として条件テーブルから取得する
                                                                       int judgeCount = 0;
                                                                       // Only the two drift modes take a target count from
                                                                       // the condition table; every other mode passes
                                                                       // judgeCount 0.
                                                                       if (mode_no == (int)StageManager.MissionModeDefine.DRIFT ||
                                                                           mode_no == (int)StageManager.MissionModeDefine.REVOL_DRIFT) {
                                                                           // ACHIEVEMENT_NO1 is cast to short to index the
                                                                           // condition array.
                                                                           judgeCount = raceCondition.GetConditionTable()[(short)StageManager.ConditionIndexDefine.ACHIEVEMENT_NO1];
                                                                       }

                                                                       string missionModeCode = "MISSION_CODE_" + mode_no.ToString();                // ミッションモード表記コード
                                                                       // The detail text is built from the mode, the drift
                                                                       // target and the lap count; the mode label localizes
                                                                       // "MISSION_CODE_" plus the mode number, so mode 3
                                                                       // looks up "MISSION_CODE_3".
                                                                       string next_mission = StageManager.GetMissionModeSubject(mode_no, judgeCount, lap);
                                                                       // The displayed name depends on direction, weather
                                                                       // and obstacles as well as the track number.
                                                                       m_lbTrackName.text = GarageDataManager.GetTrackName(track_no, direction, weather, obstacles);
                                                                       m_lbTrackLapCnt.text = lap.ToString();//周回数
                                                                       m_lbMissionMode.text = Localization.Localize(missionModeCode);
                                                                       m_lbMissionDetail.text = next_mission;

                                                                       // The hurdle icon is set in both branches, so it
                                                                       // always follows the current race's obstacle value.
                                                                       if (obstacles == (int)StageManager.ObstaclesAttrib.HURDLE) {
                                                                           m_spHurdle.gameObject.SetActive(true);
                                                                       } else {
                                                                           m_spHurdle.gameObject.SetActive(false);
                                                                       }

                                                                       // 条件の路面・天候から画像を分岐させる
                                                                       if (road == (int)StageManager.RoadType.ASPHALT) {
                                                                           // For ASPHALT and WET only the left icon shows the
                                                                           // road and weather picture, and the right icon gets
                                                                           // info6. A road value matching none of the three
                                                                           // types skips this whole block and leaves both icons
                                                                           // and the rain sprite untouched.
                                                                           if (weather == (int)StageManager.WeatherType.FINE) {
                                                                               m_spMapAttribLeft.spriteName = "comm_trac_m_info3";         //晴れ + 乾燥
                                                                               m_spRain.gameObject.SetActive(false);
                                                                           } else if (weather == (int)StageManager.WeatherType.RAIN) {
                                                                               m_spMapAttribLeft.spriteName = "comm_trac_m_info1";
                                                                               m_spRain.gameObject.SetActive(true);
                                                                           } else {
                                                                               // A weather value other than FINE or RAIN uses info6
                                                                               // on the left and leaves the rain sprite as it was.
                                                                               m_spMapAttribLeft.spriteName = "comm_trac_m_info6";//表示を消す
                                                                           }
                                                                           m_spMapAttribRight.spriteName = "comm_trac_m_info6";                // 表示しない
                                                                           m_spMapAttribLeft.gameObject.SetActive(true);
                                                                           m_spMapAttribRight.gameObject.SetActive(true);
                                                                       } else if (road == (int)StageManager.RoadType.WET) {
                                                                           if (weather == (int)StageManager.WeatherType.FINE) {
                                                                               m_spMapAttribLeft.spriteName = "comm_trac_m_info2";
                                                                               m_spRain.gameObject.SetActive(false);
                                                                           } else if (weather == (int)StageManager.WeatherType.RAIN) {
                                                                               m_spMapAttribLeft.spriteName = "comm_trac_m_info0";
                                                                               m_spRain.gameObject.SetActive(true);
                                                                           } else {
                                                                               m_spMapAttribLeft.spriteName = "comm_trac_m_info6";//表示を消す
                                                                           }
                                                                           m_spMapAttribRight.spriteName = "comm_trac_m_info6";                // 表示しない
                                                                           m_spMapAttribLeft.gameObject.SetActive(true);
                                                                           m_spMapAttribRight.gameObject.SetActive(true);
                                                                       } else if (road == (int)StageManager.RoadType.BOTH) {
                                                                           // BOTH puts the asphalt picture on the left and the
                                                                           // wet picture on the right, for the same weather.
                                                                           if (weather == (int)StageManager.WeatherType.FINE) {
                                                                               m_spMapAttribLeft.spriteName = "comm_trac_m_info3";         // アスファルト
                                                                               m_spMapAttribRight.spriteName = "comm_trac_m_info2";        // ウェット
                                                                               m_spRain.gameObject.SetActive(false);
                                                                           } else if (weather == (int)StageManager.WeatherType.RAIN) {
                                                                               m_spMapAttribLeft.spriteName = "comm_trac_m_info1";         // アスファルト
                                                                               m_spMapAttribRight.spriteName = "comm_trac_m_info0";        // ウェット
                                                                               m_spRain.gameObject.SetActive(true);
                                                                           } else {
                                                                               // Unlike the single-road cases, unknown weather here
                                                                               // clears both sprite names instead of using info6.
                                                                               m_spMapAttribLeft.spriteName = string.Empty;//表示を消す
                                                                               m_spMapAttribRight.spriteName = string.Empty;//表示を消す
                                                                           }
                                                                           m_spMapAttribLeft.gameObject.SetActive(true);
                                                                           m_spMapAttribRight.gameObject.SetActive(true);
                                                                       }

                                                                       // 条件の走りを表した画像を適用するために達成回数が必要なので達成回数を合わせて
                                                                       int achieve_no = 0;
                                                                       // Without progress info the achievement count stays
                                                                       // 0.
                                                                       if (current_info != null) {// 進行中のプレイヤーがいる場合は別に達成回数の取得が必要
                                                                           achieve_no = current_info.GetPropTable(504);
                                                                       }
                                                                       // Applied last, so the state layout is set only
                                                                       // after every label and icon has been filled.
                                                                       SetMissionStageAnimation(state, achieve_no);
                                                                }));

        // Runs after the yielded load coroutine ends; the event is cleared after it is invoked, so
        // each subscription fires once.
        if (onItemReady != null) {
            onItemReady();
            onItemReady = null;
        }
    }

    /// <summary>
    /// Follows the same flow as SetMissionRaceInfo for special-mission records, with two
    /// differences: conditions come from specialMissionRaceConTable, and there is no NEW badge
    /// check.
    /// </summary>
    public IEnumerator SetSpMissionRaceInfo(int raceNo, game_mission_race_info raceInfo, player_mission_progress_race_info current_info, ItemState state) {
        m_raceNo = raceNo;
        // ミッションレースのマスタ情報を取得
        int mode_no = raceInfo.GetPropTable(211);           // 走行モード番号
        int track_no = raceInfo.GetPropTable(308);          // コース番号
        int weather = raceInfo.GetPropTable(182);           // 天気条件
        int road = raceInfo.GetPropTable(476);              // 路面条件
        int reward_no = raceInfo.GetPropTable(387);         // 報酬番号
        int direction = raceInfo.GetPropTable(191);         // 方向
        int lap = raceInfo.GetPropTable(357);               // 周回
        int condition_no = raceInfo.GetPropTable(422);      // 条件番号
        int recommendGrade = raceInfo.GetPropTable(612);    //推奨グレード
        int recommendLevel = raceInfo.GetPropTable(613);    //推奨レベル
        int obstacles = raceInfo.GetPropTable(477);         //障害の有無
        //サムネイル変更
        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail",
                                                                  "league_stage_" + track_no.ToString() + "_s",
                                                                  (Texture2D texture) => {
                                                                      m_txTrackThumb.gameObject.SetActive(true);
                                                                      m_txTrackThumb.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                                                                      m_txTrackThumb.mainTexture = texture;

                                                                      //推奨グレード,レベル
                                                                      m_spCarRecomGrade.spriteName = "popup_c" + (recommendGrade - 1).ToString();
                                                                      m_lbCarRecomLvCnt.text = recommendLevel.ToString();

                                                                      // 走行条件テーブル情報保存
                                                                      tellalix.protocol.game_race_condition_table_info raceCondition;
                                                                      // Looked up in the special-mission condition table;
                                                                      // a missing entry returns early with the same
                                                                      // effects as in SetMissionRaceInfo.
                                                                      if (!StageManager.instance.specialMissionRaceConTable.GetRaceConditionTable((short)raceNo,
                                                                                                                                     out raceCondition)) {
                                                                          return;
                                                                      }

                                                                      // ドリフトの達成条件の場合は達成値として条件テーブルから取得する
                                                                      int judgeCount = 0;
                                                                      if (mode_no == (int)StageManager.MissionModeDefine.DRIFT ||
                                                                          mode_no == (int)StageManager.MissionModeDefine.REVOL_DRIFT) {
                                                                          judgeCount = raceCondition.GetConditionTable()[(short)StageManager.ConditionIndexDefine.ACHIEVEMENT_NO1];
                                                                      }

                                                                      string missionModeCode = "MISSION_CODE_" + mode_no.ToString();                // ミッションモード表記コード
                                                                      string next_mission = StageManager.GetMissionModeSubject(mode_no, judgeCount, lap);
                                                                      m_lbTrackName.text = GarageDataManager.GetTrackName(track_no, direction, weather, obstacles);
                                                                      m_lbTrackLapCnt.text = lap.ToString();//周回数
                                                                      m_lbMissionMode.text = Localization.Localize(missionModeCode);
                                                                      m_lbMissionDetail.text = next_mission;

                                                                      if (obstacles == (int)StageManager.ObstaclesAttrib.HURDLE) {
                                                                          m_spHurdle.gameObject.SetActive(true);
                                                                      } else {
                                                                          m_spHurdle.gameObject.SetActive(false);
                                                                      }

                                                                      // 条件の路面・天候から画像を分岐させる
                                                                      if (road == (int)StageManager.RoadType.ASPHALT) {
                                                                          if (weather == (int)StageManager.WeatherType.FINE) {
                                                                              m_spMapAttribLeft.spriteName = "comm_trac_m_info3";         //晴れ + 乾燥
                                                                              m_spRain.gameObject.SetActive(false);
                                                                          } else if (weather == (int)StageManager.WeatherType.RAIN) {
                                                                              m_spMapAttribLeft.spriteName = "comm_trac_m_info1";
                                                                              m_spRain.gameObject.SetActive(true);
                                                                          } else {
                                                                              m_spMapAttribLeft.spriteName = "comm_trac_m_info6";//表示を消す
                                                                          }
                                                                          m_spMapAttribRight.spriteName = "comm_trac_m_info6";                // 表示しない
                                                                          m_spMapAttribLeft.gameObject.SetActive(true);
                                                                          m_spMapAttribRight.gameObject.SetActive(true);
                                                                      } else if (road == (int)StageManager.RoadType.WET) {
                                                                          if (weather == (int)StageManager.WeatherType.FINE) {
                                                                              m_spMapAttribLeft.spriteName = "comm_trac_m_info2";
                                                                              m_spRain.gameObject.SetActive(false);
                                                                          } else if (weather == (int)StageManager.WeatherType.RAIN) {
                                                                              m_spMapAttribLeft.spriteName = "comm_trac_m_info0";
                                                                              m_spRain.gameObject.SetActive(true);
                                                                          } else {
                                                                              m_spMapAttribLeft.spriteName = "comm_trac_m_info6";//表示を消す
                                                                          }
                                                                          m_spMapAttribRight.spriteName = "comm_trac_m_info6";                // 表示しない
                                                                          m_spMapAttribLeft.gameObject.SetActive(true);
                                                                          m_spMapAttribRight.gameObject.SetActive(true);
                                                                      } else if (road == (int)StageManager.RoadType.BOTH) {
                                                                          if (weather == (int)StageManager.WeatherType.FINE) {
                                                                              m_spMapAttribLeft.spriteName = "comm_trac_m_info3";         // アスファルト
                                                                              m_spMapAttribRight.spriteName = "comm_trac_m_info2";        // ウェット
                                                                              m_spRain.gameObject.SetActive(false);
                                                                          } else if (weather == (int)StageManager.WeatherType.RAIN) {
                                                                              m_spMapAttribLeft.spriteName = "comm_trac_m_info1";         // アスファルト
                                                                              m_spMapAttribRight.spriteName = "comm_trac_m_info0";        // ウェット
                                                                              m_spRain.gameObject.SetActive(true);
                                                                          } else {
                                                                              m_spMapAttribLeft.spriteName = string.Empty;//表示を消す
                                                                              m_spMapAttribRight.spriteName = string.Empty;//表示を消す
                                                                          }
                                                                          m_spMapAttribLeft.gameObject.SetActive(true);
                                                                          m_spMapAttribRight.gameObject.SetActive(true);
                                                                      }

                                                                      // 条件の走りを表した画像を適用するために達成回数が必要なので達成回数を合わせて
                                                                      int achieve_no = 0;
                                                                      // The achievement count comes from the mission
                                                                      // progress record, read with the same key as in
                                                                      // SetMissionRaceInfo.
                                                                      if (current_info != null) {// 進行中のプレイヤーがいる場合は別に達成回数の取得が必要
                                                                          achieve_no = current_info.GetPropTable(504);
                                                                      }
                                                                      SetMissionStageAnimation(state, achieve_no);
                                                                  }));

        // As in SetMissionRaceInfo, listeners are notified once and then cleared.
        if (onItemReady != null) {
            onItemReady();
            onItemReady = null;
        }
    }

    /// <summary>
    /// スタートボタンが押された時
    /// </summary>
    public void OnStartButtonClicked() {
        // Requires UIMissionStage to sit exactly three parents above this item; this item's
        // GameObject is passed so the stage can tell which entry was clicked.
        GameObject _missionStage = transform.parent.parent.parent.gameObject;
        _missionStage.GetComponent<UIMissionStage>().OnStartButtonClicked(gameObject);
    }

    /// <summary>
    /// ステージのアニメーションを設定する
    /// </summary>
    /// <param name="state">状態するステージアイテムの状態</param>
    /// <param name="achieve_no">達成回数</param>
    void SetMissionStageAnimation(ItemState state, int achieve_no) {
        // Each case sets the three backgrounds, the Go button and its collider, and the disable
        // overlay together; the rank sprite, where set, uses achieve_no minus one.
        switch (state) {
            case ItemState.CLEARED:
                m_spStageBgOn.gameObject.SetActive(false);
                m_spStageBgClear.gameObject.SetActive(true);
                m_spStageBgDisable.gameObject.SetActive(false);
                // GOボタン
                m_goButtonGo.gameObject.SetActive(false);
                // The collider is disabled as well as the object hidden, so a cleared entry
                // receives no clicks.
                m_goButtonGo.GetComponent<BoxCollider>().enabled = false;
                m_spButtonDisable.gameObject.SetActive(false);
                // リザルト達成ランク
                m_spResultRankBg.parent.gameObject.SetActive(true);
                // achieve_no 2 shows "ms_rank_1"; achieve_no 1 shows "ms_rank_0" and also swaps
                // the rank background, while other counts keep the current background sprite.
                m_spResultRank.spriteName = "ms_rank_" + (achieve_no - 1).ToString();
                if (achieve_no == 1) {
                    m_spResultRankBg.spriteName = "add_ms_btn_rank";
                }

                break;
            case ItemState.NEED_ANIMATION_TURN_ON:
                m_spStageBgOn.gameObject.SetActive(true);
                // Alpha 0 keeps On invisible over the Clear background until
                // StartTurnOnRaceAnimation fades it to 1.
                m_spStageBgOn.alpha = 0;
                m_spStageBgClear.gameObject.SetActive(true);
                // Hides the Sprite_check child of the Clear background, which must exist under
                // that name.
                m_spStageBgClear.transform.Find("Sprite_check").gameObject.SetActive(false);
                m_spStageBgDisable.gameObject.SetActive(false);
                // GOボタン
                m_goButtonGo.gameObject.SetActive(true);
                m_goButtonGo.GetComponent<BoxCollider>().enabled = true;
                // Y scale 0 is the pose that StartGoButtonEffect grows back to 1.
                m_goButtonGo.transform.localScale = new Vector3(1f, 0f, 1f);
                // The disable overlay is shown at full scale so StartDisableButtonEffect can
                // shrink it away to reveal the Go button.
                m_spButtonDisable.gameObject.SetActive(true);
                m_spButtonGoBg.gameObject.SetActive(true);
                // リザルト達成ランク
                m_spResultRankBg.parent.gameObject.SetActive(false);
                m_spResultRank.spriteName = "ms_rank_" + (achieve_no - 1).ToString();
                break;
            case ItemState.TURN_ON:
                // The Go button and its collider are on and the overlay is off; m_spButtonGoBg and
                // the button scale are not changed in this case.
                m_spStageBgOn.gameObject.SetActive(true);
                m_spStageBgClear.gameObject.SetActive(false);
                m_spStageBgDisable.gameObject.SetActive(false);
                // GOボタン
                m_goButtonGo.gameObject.SetActive(true);
                m_goButtonGo.GetComponent<BoxCollider>().enabled = true;
                m_spButtonDisable.gameObject.SetActive(false);
                // リザルト達成ランク
                m_spResultRankBg.parent.gameObject.SetActive(false);
                break;
            case ItemState.NEED_ANIMATION_CLEARED:
                // On stays active above Clear, so the fade from 1 to 0 in
                // StartRaceCompleteAnimation reveals the cleared background.
                m_spStageBgOn.gameObject.SetActive(true);
                m_spStageBgClear.gameObject.SetActive(true);
                m_spStageBgDisable.gameObject.SetActive(false);
                // GOボタン
                m_goButtonGo.gameObject.SetActive(false);
                m_goButtonGo.GetComponent<BoxCollider>().enabled = false;
                m_spButtonDisable.gameObject.SetActive(true);
                m_spButtonGoBg.gameObject.SetActive(false);
                // リザルト達成ランク
                m_spResultRankBg.parent.gameObject.SetActive(false);
                m_spResultRank.gameObject.SetActive(true);
                m_spResultRank.spriteName = "ms_rank_" + (achieve_no - 1).ToString();
                if (achieve_no == 1) {
                    m_spResultRankBg.spriteName = "add_ms_btn_rank";
                }
                break;
            case ItemState.DISABLE:
                // Only the disabled background and overlay remain visible, and the collider is
                // off, so the entry cannot start a race.
                m_spStageBgOn.gameObject.SetActive(false);
                m_spStageBgClear.gameObject.SetActive(false);
                m_spStageBgDisable.gameObject.SetActive(true);
                // GOボタン
                m_goButtonGo.gameObject.SetActive(false);
                m_goButtonGo.GetComponent<BoxCollider>().enabled = false;
                m_spButtonDisable.gameObject.SetActive(true);
                // リザルト達成ランク
                m_spResultRankBg.parent.gameObject.SetActive(false);
                break;
            // Any other value leaves every widget unchanged.
            default:
                break;
        }
    }

    /// <summary>
    /// レース直後のアニメーション
    /// </summary>
    public void StartRaceCompleteAnimation() {
        // オンからクリアへ切り替えるアニメーション
        TweenAlpha ta = m_spStageBgOn.gameObject.AddComponent<TweenAlpha>();
        // A new TweenAlpha is added to the On background on each call; fading from 1 to 0 over 0.3
        // s uncovers the Clear background set up by NEED_ANIMATION_CLEARED.
        ta.from = 1f;
        ta.to = 0f;
        ta.duration = 0.3f;
        // The rank effect starts when the fade ends, so the two steps play one after the other.
        EventDelegate.Add(ta.onFinished, StartCompleteRankEffect);
        ta.PlayForward();
        
    }

    /// <summary>
    /// レース達成ランクのアニメーション
    /// </summary>
    void StartCompleteRankEffect() {
        // Alpha is zeroed before activation so the panel does not appear fully opaque before the
        // fade-in starts.
        m_spResultRankBg.parent.alpha = 0;
        m_spResultRankBg.parent.gameObject.SetActive(true);
        // AddMissingComponent reuses a TweenScale or TweenAlpha already on the panel, so repeated
        // calls set up the same tweens instead of adding more.
        TweenScale ts = NGUITools.AddMissingComponent<TweenScale>(m_spResultRankBg.parent.gameObject);
        // Scale falls from 12 to 1 while alpha rises from 0 to 1, both over 0.3 s, so the rank
        // stamps down into place.
        ts.from = new Vector3(12, 12, 12);
        ts.to = new Vector3(1, 1, 1);
        ts.duration = 0.3f;
        TweenAlpha ta2 = NGUITools.AddMissingComponent<TweenAlpha>(m_spResultRankBg.parent.gameObject);
        ta2.from = 0f;
        ta2.to = 1f;
        ta2.duration = 0.3f;
        // The sound is tied to the alpha tween; both tweens last 0.3 s, so it plays as the stamp
        // lands.
        EventDelegate.Add(ta2.onFinished, PlayCompleteRankSound);
        ts.PlayForward();
        // Both tweens start in the same frame, so scale and fade stay in step.
        ta2.PlayForward();
    }

    /// <summary>
    /// レース達成ランク演出の音再生
    /// </summary>
    void PlayCompleteRankSound() {
        // Called when the rank alpha tween finishes, which is the last step of the race-complete
        // chain.
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.RANK_PANEL);
    }

    /// <summary>
    /// レースクリア後のアニメーション
    /// </summary>
    public void StartTurnOnRaceAnimation() {
        // クリアからオンへ切り替えるアニメーション
        TweenAlpha ta = m_spStageBgOn.gameObject.AddComponent<TweenAlpha>();
        // The reverse of StartRaceCompleteAnimation: On rises from 0 to 1 over the Clear
        // background prepared by NEED_ANIMATION_TURN_ON.
        ta.from = 0f;
        ta.to = 1f;
        ta.duration = 0.3f;
        // Starts StartDisableButtonEffect, which hides the Clear background once On is fully
        // opaque.
        EventDelegate.Add(ta.onFinished, StartDisableButtonEffect);
        ta.PlayForward();
    }

    /// <summary>
    /// レーススタートボタンを閉じるアニメーション
    /// </summary>
    void StartDisableButtonEffect() {
        // 画面背景はO⇒CLEARED
        m_spStageBgClear.gameObject.SetActive(false);
        // STARTボタンをだけ閉じる
        TweenScale ts = m_spButtonDisable.gameObject.AddComponent<TweenScale>();
        // Squashes the disable overlay vertically from full height to 0 over 0.3 s; when it
        // finishes, the Go button reveal starts.
        ts.from = new Vector3(1, 1, 1);
        ts.to = new Vector3(1, 0, 1);
        ts.duration = 0.3f;
        EventDelegate.Add(ts.onFinished, StartGoButtonEffect);
        ts.PlayForward();
    }

    /// <summary>
    /// レーススタートボタンを表示するアニメーション
    /// </summary>
    void StartGoButtonEffect() {

        // 再生
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.RACE_GO);

        // The sound starts together with this tween, which grows Go from the zero height set in
        // NEED_ANIMATION_TURN_ON back to full size and ends the chain.
        TweenScale ts = m_goButtonGo.gameObject.AddComponent<TweenScale>();
        ts.from = new Vector3(1, 0, 1);
        ts.to = new Vector3(1, 1, 1);
        ts.duration = 0.3f;
        ts.PlayForward();
    }
}
