/*
 * Drives the asset bundle download UI as a small state machine. SetDownloadList shows a confirm
 * dialog, and the dialog's Yes and No callbacks either start the download or re-run the bundle
 * check. AssetBundleManager's progress calls then update labels and sliders until completion
 * notifies GameManager. Errors and timeouts switch to the Error state, so the next button press
 * re-checks. The class also shows an initial loading bar and a fake progress bar, which
 * StopShowFakeDownLoadingTips speeds up through the shared progressDelta field.
 */
using UnityEngine;
using System.Collections;


public class DownloadProgressManager : MonoBehaviour,IInitialDialogController
{
    public enum DownloadState
    {
        None = 0,
        Init,
        Download,
        Error,
        Retry,
    }

    public GameObject m_goDownLoadingProgress;
    public UISlider m_sldProgressBar;


    #region _____Attributes_____

    public GameObject selfGO;
    public UILabel currentLabel;        // CurrentProgress Label
    public UILabel totalLabel;          // TotalProgress Label
    public UISlider currentProgress;    // bg progress value 
    public UISlider totalProgress;      // bundle progress value

    private InitialDialogController dialog;
    #endregion ________

	/// <summary>
	/// OnTouchYes and OnTouchNo read state to decide what a button press does.
	/// </summary>
	private DownloadState state = DownloadState.None;
    private string[] downloadList;                          //이번에 받은 파일들
    private int totalLength = 0;                            //받을 양
    private float totalPerGauge = 0.0f;                     //%
    private float progressDelta = 0.0f;

    private void SetCurrentLabel(string msg)
    {
        currentLabel.text = msg;
    }
    
    private void SetTotalLabel(string msg)
    {
        totalLabel.text = msg;
    }
    
    private void SetCurrentProgress(float dst)
    {
        currentProgress.value = dst;
    }
    
    private void SetTotalProgress(float dst)
    {
        totalProgress.value = dst;
    }

    // AssetBundleManager class CheckAssetBundle call
	public void SetDownloadList(string[] list)
    {
		// Only the first list enables the progress widgets and caches the dialog; any later list
		// is treated as a retry.
		if( state == DownloadState.None )
		{
			//first
            state = DownloadState.Init;

            currentLabel.gameObject.SetActive(true);
            totalLabel.gameObject.SetActive(true);
            currentProgress.gameObject.SetActive(true);
            totalProgress.gameObject.SetActive(true);
            currentProgress.value = 0.0f;
            totalProgress.value = 0.0f;

			dialog = GameManager.instance.dialog;

		}
		else
		{
			//retry
			state = DownloadState.Retry;
		}
        
        downloadList = list;
        totalLength = list.Length;
        // Each finished file adds this fraction to the total bar, so 4 files give 0.25 each; an
        // empty list makes it infinity.
        totalPerGauge = 1.0f / totalLength;

        ShowNewDatafileMessage();
    }
    
	// Download Confirm UI Controle
    private void ShowNewDatafileMessage()
    {
        dialog.SetListener(this);
        dialog.gameObject.SetActive(true);
        dialog.TypeConvertTo(DialogController.DialogType.OneButton);
        dialog.ShowMessage(string.Format (Localization.Localize ("DOWNLOAD_PROGRESS"),downloadList.Length), Localization.Localize("OK"));
        // The progress panel stays hidden until the user confirms.
        selfGO.SetActive(false);
    }
    
	// Downlaod bundle UI Controle
    public void UpdateTotalProgress(int progress)
    {
        // progress arrives as the zero-based index of the file just finished, so adding one gives
        // the count done. With 4 files, index 1 becomes 2: the label shows downloadList[2] as the
        // next file, "Total (2/4)", and the bar sits at 0.5. Index 3 reaches 4 and completes.
        progress++;
        if (progress == totalLength)
        {  
            SetCurrentLabel("Completed");
            SetTotalLabel("Completed");
            SetCurrentProgress(1.0f);
            SetTotalProgress(1.0f);

            StartCoroutine(DownloadCompleted());
        }
        else
        {
            SetCurrentLabel(downloadList[progress]);
            SetTotalLabel("Total (" + progress + "/" + totalLength + ")");
            SetTotalProgress(progress * totalPerGauge);      
        }
    }

    IEnumerator DownloadCompleted()
    {
        // The 0.1 second delay leaves the filled bars on screen briefly before the panel hides and
        // GameManager is told.
        yield return new WaitForSeconds(0.1f); //delay
        selfGO.SetActive(false);
		GameManager.instance.OnCheckAssetBundleCompleted();


    }

    // Only Check bundle progress by % UI Controle
    public void UpdateCurrentProgress(float progress)
    {
        SetCurrentProgress(progress);
    }
    
    //  Error Controll Method
    public void OnError(string error)
    {
        // The Error state makes either dialog button re-run GameManager's bundle check.
        state = DownloadState.Error;
        dialog.ShowMessage(Localization.Localize("ERROR_POPUP_TITLE") + "\n\"" + error + "\"\n" + Localization.Localize("CONFIRM_RETRY"));
        selfGO.SetActive(false);
    }


	public void OnSelfTimeout()
	{
		state = DownloadState.Error;
		dialog.ShowMessage(Localization.Localize("CHECK_INTERNET"));
		selfGO.SetActive(false);
	}
    // Dialog's Yes button delegate function
    public void OnTouchYes()
    {
        // Init starts the first download, Error re-runs the bundle check, and Retry restarts the
        // download with the new list.
        switch(state)
        {
		case DownloadState.Init:
            state = DownloadState.Download;
            AssetBundleManager.instance.StartDownload();
            LabelSetFirst();
            break;

		case DownloadState.Error:
        TryAgainListCheck();
            break;

		case DownloadState.Retry:
            DownloadRetry();
            break;

        default:
            break;
        }
    }

    // Dialog's No button delegate function
    public void OnTouchNo()
    {
        // Declining in any active state re-runs the bundle check instead of downloading.
        switch(state)
        {
		case DownloadState.Init:
            TryAgainListCheck();
            break;
        case DownloadState.Error:
            TryAgainListCheck();
            break;
		case DownloadState.Retry:
            TryAgainListCheck();
            break;

        default:
            break;
        }
    }

    private void LabelSetFirst()
    {
        // Shows the first file and "Total (1/n)" before any progress report arrives, then swaps
        // the dialog for the progress panel.
        SetCurrentLabel(downloadList[0]);
        SetTotalLabel("Total (1/" + totalLength + ")");
        selfGO.SetActive(true);
        dialog.gameObject.SetActive(false);
    }
    
    private void TryAgainListCheck()
    {
        selfGO.SetActive(true);
        GameManager.instance.CheckAssetBundle();
    }
    
    private void DownloadRetry()
    {
        selfGO.SetActive(true);
		state = DownloadState.Download;
        AssetBundleManager.instance.StartDownload();
        LabelSetFirst();
    }

    // Initial Loading Progress
	public  void ShowInitialLoadingProgress(float value)
	{
		m_sldProgressBar.value = value;
		m_goDownLoadingProgress.SetActive(true);
    }

    public void StopShowInitialLoadingTips()
    {
        m_sldProgressBar.value = 1.0f;
        m_goDownLoadingProgress.SetActive(false);
    }
    
    //   Fake Loading Progress
    public IEnumerator ShowFakeDownLoaidngProgress()
    {
        m_sldProgressBar.value = 0;
        m_goDownLoadingProgress.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        float progressLoading = 0;
        // At this step the bar gains 0.0005 per second and would need 2000 seconds to fill, so in
        // practice it ends when StopShowFakeDownLoadingTips raises progressDelta.
        progressDelta = 0.00005f;

        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            progressLoading += progressDelta;
            if (progressLoading > 0)
            {
                m_sldProgressBar.value = progressLoading;
                if (progressLoading >= 1.0f)
                {
                    m_goDownLoadingProgress.SetActive(false);
                    break;
                }
            }

        }
    }

    public IEnumerator StopShowFakeDownLoadingTips()
    {
        // Raising the shared step to 0.2 fills the running fake bar within five 0.1-second ticks.
        // Deactivating the GameObject afterwards also stops coroutines running on this behaviour.
        progressDelta = 0.2f;

        yield return new WaitForEndOfFrame ();
		yield return new WaitForSeconds (0.5f);

        m_goDownLoadingProgress.SetActive(false);
        gameObject.SetActive(false);
    }
}
