/*
 * Keeps one queue of inactive ball GameObjects per BALL_CACHE_TYPE so balls can be reused instead
 * of instantiated each time. The constructor creates an empty queue for every type index below
 * eBCT_SIZE. Initialize puts one prefab instance from "AssetBundle_Game" into each of the four
 * used types. GetBallFromCache hands out a queued ball, or instantiates a new one when the queue
 * is empty. DestroyBall resets a ball and puts it back in the queue for its type, so a caller must
 * return a ball with the same type it was taken with.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BallCacheManager
{
    /// <summary>
    /// Indexed by (int)BALL_CACHE_TYPE; each queue holds inactive balls of that one type.
    /// </summary>
    Queue<GameObject>[] m_BallCacheList;

    public BallCacheManager()
    {
        m_BallCacheList = new Queue<GameObject>[(int)BALL_CACHE_TYPE.eBCT_SIZE];
        for (int i = 0; i < (int)BALL_CACHE_TYPE.eBCT_SIZE; ++i)
        {
            m_BallCacheList[i] = new Queue<GameObject>();
        }
    }

    ~BallCacheManager()
    {
        for (int i = 0; i < (int)BALL_CACHE_TYPE.eBCT_SIZE; ++i)
        {
            m_BallCacheList[i] = null;
        }
        m_BallCacheList = null;
    }

    public void BuildCache()
    {
        // Pre-warms one ball per type, each disabled and given a fixed name. THROW_BALL and
        // HIT_BALL are both made from the HBall prefab, and the ATTACH_BALL instance skips the
        // projector shader step.
        GameObject goBall = Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/THBall"), Vector3.zero, Quaternion.identity) as GameObject;
        goBall.transform.position = Vector3.zero;
        goBall.SetActive(false);
        goBall.name = "BALL_PHT";
        SetBallProjectorShader(goBall);

		m_BallCacheList[(int)BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL].Enqueue(goBall);


        goBall = Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject;
		goBall.SetActive(false);
        goBall.name = "BALL_HT";
        SetBallProjectorShader(goBall);

        m_BallCacheList[(int)BALL_CACHE_TYPE.eBCT_HIT_BALL].Enqueue(goBall);

        goBall = Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/AHBall"), Vector3.zero, Quaternion.identity) as GameObject;
        goBall.SetActive(false);
        goBall.name = "BALL_AT";

        m_BallCacheList[(int)BALL_CACHE_TYPE.eBCT_ATTACH_BALL].Enqueue(goBall);

        goBall = Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject;
        goBall.SetActive(false);
        goBall.name = "BALL_TH";
        SetBallProjectorShader(goBall);

        m_BallCacheList[(int)BALL_CACHE_TYPE.eBCT_THROW_BALL].Enqueue(goBall);
    }

    private void SetBallProjectorShader(GameObject obj)
    {
        // Takes the direct child "SHProjector" and looks up a shader by the name of its Projector
        // material's current shader. When Shader.Find returns one, that shader is assigned back to
        // the material.
        GameObject goShadow = obj.transform.FindChild("SHProjector").gameObject;
        if (null == goShadow)
        {
            return;
        }
		Shader txShader = Shader.Find(((Projector)goShadow.GetComponent("Projector")).material.shader.name);
        if (null != txShader)
        {
            ((Projector)goShadow.GetComponent("Projector")).material.shader = txShader;
        }
    }

    public void Initialize()
    {
        BuildCache();
    }

    public void Destroy()
    {
    }

    public GameObject GetBallFromCache(BALL_CACHE_TYPE ballCacheType)
    {
        GameObject goBall = null;
        // A queued ball is moved to the origin, given identity rotation and activated before it is
        // returned.
        if (m_BallCacheList[(int)ballCacheType].Count > 0)
        {
            goBall = m_BallCacheList[(int)ballCacheType].Dequeue();
            goBall.transform.position = Vector3.zero;
            goBall.transform.rotation = Quaternion.identity;
            goBall.SetActive(true);
            return goBall;
        }
        // When the queue is empty a new instance is created from the type's prefab. It is not
        // renamed or activated here, and its projector shader is not reassigned. Types not listed
        // here return null.
        switch (ballCacheType)
        {
            case BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL: //공 던질때
                goBall = Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/THBall"), Vector3.zero, Quaternion.identity) as GameObject;
                break;
            case BALL_CACHE_TYPE.eBCT_HIT_BALL: //공 맞은후 날아갈때
                goBall = Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject;
                
                break;
            case BALL_CACHE_TYPE.eBCT_ATTACH_BALL: //붙어다닐때
                goBall = Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/AHBall"), Vector3.zero, Quaternion.identity) as GameObject;
                break;
            case BALL_CACHE_TYPE.eBCT_THROW_BALL: //공 던질때 //공 맞은후 날아갈때 공통사용하는 걸로..
                goBall = Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject;
                break;
        }

        return goBall;
    }

    public void DestroyBall(BALL_CACHE_TYPE ballCacheType, GameObject go)
    {
        // Detaching from any parent first means the pooled ball no longer moves with, or is
        // destroyed along with, a former parent.
        go.transform.parent = null;
        go.transform.position = Vector3.zero;

        switch (ballCacheType)
        {
            case BALL_CACHE_TYPE.eBCT_HIT_BALL:
            case BALL_CACHE_TYPE.eBCT_THROW_BALL:
                // HIT_BALL and THROW_BALL balls have Initialize called on their BallPhysics3
                // component. The attach ball instead has its local scale set back to 0.007 on each
                // axis.
                BallPhysics3 ballData = go.GetComponent<BallPhysics3>();
                ballData.Initialize();
                break;
            case BALL_CACHE_TYPE.eBCT_ATTACH_BALL:
                //scale.
                go.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
                break;
        }

        go.SetActive(false);
        // Every returned ball joins the queue, including one made on a cache miss. A queue
        // therefore grows to the number of balls of that type that were out at the same time.
        m_BallCacheList[(int)ballCacheType].Enqueue(go);
    }
}
