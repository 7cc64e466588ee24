/*
 * Holds the singleton window that shows a name and a line of text during a movie. All state is
 * static. CallbackActiveWnd fetches the root object from cWndManager, attaches it and hides it.
 * EnableMovieText and DisableMovieText then show and hide it, and PlayText fills the two labels.
 * CallbackDeactiveWnd and CallbackDestoryWnd detach the root, hand it to DiscardWndTryKeepInMemory
 * and drop the cached references, so Enable and Disable do nothing until the window is activated
 * again.
 */
using UnityEngine;

public class MovieWnd : iWndInterface
{
    static GameObject mWndRoot;
    static UIPanel mWndRootPanel;
    static UILabel mMovieTextLable;
    static UILabel mNameLabel;
    static MovieWnd _mInstance = null;

    /// <summary>
    /// Private so that Instance is the only way to create it; passes the WND_MOVIE module id to the
    /// base.
    /// </summary>
    private MovieWnd() : base(WndModuleDefine.WNDMODULE.WND_MOVIE)
    {

    }

    static readonly string mMovieWndPrefabName = "P_MovieWnd";
    static readonly string mTextLabelName = "MovieTextLabel";
    static readonly string mNameLabelName = "NameLabel"; 

    public void EnableMovieText()
    {
        if (mWndRoot != null)
        {
            if (false == mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(true);
            }
            
        }
    }

    public void DisableMovieText()
    {
        if (mWndRoot != null)
        {
            // The labels are cleared before the root is hidden. PlayText finds them with
            // GetComponentsInChildren, which by default skips inactive objects, so the lookup has
            // to run while the root is still active.
            PlayText(string.Empty, string.Empty);
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
        }
    }
    public void PlayText(string _name,string _text)
    {
        // Labels are found by child object name and cached; while either is still missing, the
        // search repeats on each call.
        if (mMovieTextLable == null || mNameLabel == null)
        {
            UILabel[] dArr = mWndRoot.GetComponentsInChildren<UILabel>();
            if (dArr.Length > 0)
            {
                for (int i = 0; i < dArr.Length; i++)
                {
                    if (dArr[i].gameObject.name == mTextLabelName)
                    {
                        mMovieTextLable = dArr[i];
                    }
                    else if (dArr[i].gameObject.name == mNameLabelName)
                    {
                        mNameLabel = dArr[i];
                    }

                }
            }
            

           
        }

        if (mMovieTextLable != null)
        {
            mMovieTextLable.text = _text;
        }

        if (mNameLabel != null)
        {
            mNameLabel.text = _name;
        }
    }

    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule)
    {
        mWndRoot = cWndManager.Instance.GetWndGameObject(mMovieWndPrefabName, false);
        if (mWndRoot == null)
        {
            return;
        }

        mWndRootPanel = mWndRoot.GetComponent<UIPanel>();
        cWndManager.Instance.AttachWndRoot(mWndRoot);
        // Starts hidden; only EnableMovieText shows it.
        if (mWndRoot.activeSelf)
        {
            mWndRoot.SetActive(false);
        }
    }

    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule = WndModuleDefine.WNDMODULE.WND_None)
    {
        if (mWndRoot != null)
        {
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
            mWndRoot.transform.parent = null;
            cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
            // Clearing the cached text label makes PlayText search the new root's children after
            // the next activation.
            mMovieTextLable = null;
        }
    }

    public override void CallbackDestoryWnd()
    {
        if (mWndRoot != null)
        {
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
            mWndRoot.transform.parent = null;
            cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
            mMovieTextLable = null;
        }
    }

    public static MovieWnd Instance 
    {
        get 
        {
            if (_mInstance == null)
            {
                _mInstance = new MovieWnd();
            }
            return _mInstance;
        }
    }
	
}
