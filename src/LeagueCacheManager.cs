/*
 * Pools UI slot objects for league schedule and rank lists, with one queue per cache type.
 * BuildLeagueScheduleCache pre-creates a fixed batch of inactive instances. GetSlotFromCache hands
 * one out from the queue, or instantiates a new one when the queue is empty. DestroySlot parks a
 * slot off-screen and puts it back in the queue instead of destroying it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeagueCacheManager 
{
	Queue<GameObject>[] m_LeagueScheduleCacheList;
	bool[] m_CreateLeagueScheduleCacheList;

	public LeagueCacheManager()
	{
		m_LeagueScheduleCacheList = new Queue<GameObject>[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX];

		for(int i=0; i<(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX; ++i )
		{
			m_LeagueScheduleCacheList[i]= new Queue<GameObject>();		
		}

		// Records which types have been pre-built; BuildLeagueScheduleCache sets the flags.
		m_CreateLeagueScheduleCacheList = new bool[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX];
	}

	~LeagueCacheManager()
	{
		for(int i=0; i<(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX; ++i )
		{
			m_LeagueScheduleCacheList[i] = null;
		}

		m_LeagueScheduleCacheList = null;
	}

	public void BuildLeagueScheduleCache(LEAGUE_SCHEDULE_CACHE_TYPE type)
	{
		GameObject go = null;

		switch( type )
		{
		case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE:
			
			// Builds 25 schedule slots or 50 rank slots, each deactivated after queuing. Any other
			// type builds nothing but is still flagged.
			for( int i=0; i<25; ++i)
			{
				go = GameObject.Instantiate(Resources.Load("UI/ScheduleMatchInfo9")) as GameObject;
				m_LeagueScheduleCacheList[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE].Enqueue(go);
				go.SetActive(false);
			}

			break;

		case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK:
			
			for( int i=0; i<50; ++i)
			{
				go = GameObject.Instantiate(Resources.Load("UI/RankPrefab")) as GameObject;
				m_LeagueScheduleCacheList[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK].Enqueue(go);
				go.SetActive(false);
			}
			
			break;
		}

		m_CreateLeagueScheduleCacheList[(int)type] = true;
	}

	public void Initialize()
	{

	}
	
	public void Destroy()
	{

	}

	public GameObject GetSlotFromCache(LEAGUE_SCHEDULE_CACHE_TYPE SlotCacheType)
	{
		GameObject go = null;
		if( m_LeagueScheduleCacheList[(int)SlotCacheType].Count > 0 )
		{
            go = m_LeagueScheduleCacheList[(int)SlotCacheType].Dequeue();
			// Pooled objects keep their active state: pre-built ones come back inactive, and
			// returned ones come back as they were.
			go.transform.position = Vector3.zero;
            return go;
		}

		// With an empty pool, a new instance is made and not queued; types other than these two
		// return null.
		switch( SlotCacheType )
		{
		case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE:
			go = GameObject.Instantiate(Resources.Load("UI/ScheduleMatchInfo9")) as GameObject;
			break;
		case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK:
			go = GameObject.Instantiate(Resources.Load("UI/RankPrefab")) as GameObject;
			break;
		}

		return go;
	}

	public void DestroySlot(LEAGUE_SCHEDULE_CACHE_TYPE SlotCacheType, GameObject go)
	{
		// Returned slots are moved far away rather than deactivated.
		go.transform.position = new Vector3(100.0f, -30000.0f, 0.0f);
		m_LeagueScheduleCacheList[(int)SlotCacheType].Enqueue(go);
	}
}
