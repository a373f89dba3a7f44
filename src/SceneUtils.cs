/*
 * Lazy singleton that loads scenes by build index and can remember a pending target.
 * ChangeSceneWithLoading loads an intermediate scene and stores the target, and ChangeNextScene
 * later loads that target. ChangeSceneWithoutLoading loads directly and clears the pending target
 * to None.
 */
using UnityEngine;


public class SceneUtils
{
    private int m_currentIndex = (int)SceneConst.SceneIndex.None;
    private int m_nextIndex = (int)SceneConst.SceneIndex.None;

    private static SceneUtils s_instance = null;

    public static SceneUtils GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new SceneUtils();
        }
        return s_instance;
    }

    public void ChangeSceneWithLoading(int aIndex, int aLoadingIndex)
    {
        m_nextIndex = aIndex;
        m_currentIndex = aLoadingIndex;

        Application.LoadLevel(m_currentIndex);
    }

    public void ChangeSceneWithoutLoading(int aIndex)
    {
        m_nextIndex = (int)SceneConst.SceneIndex.None;
        m_currentIndex = aIndex;

        Application.LoadLevel(m_currentIndex);

    }

    public void ChangeNextScene()
    {
        m_currentIndex = m_nextIndex;
        m_nextIndex = (int)SceneConst.SceneIndex.None;

        Application.LoadLevel(m_currentIndex);
    }

}
