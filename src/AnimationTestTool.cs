/*
 * Plays a player's legacy Animation clips by position: BindAnimationName records clip names in
 * enumeration order and logs each with its index, and the play methods look names up by those
 * indices, so it must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationTestTool : MonoBehaviour
{
	public GameObject   goPlayer;
	public List<string>  nAnimationNameList = new List<string>();
	public List<int>    nAnimationIndexList = new List<int>();

	public void BindAnimationName()
	{
		nAnimationNameList.Clear();

		foreach( AnimationState state in goPlayer.animation )
		{
			string stateName        = state.name;
			nAnimationNameList.Add(stateName);
		}

		for( int i=0; i<nAnimationNameList.Count; i++ )
		{
			Debug.LogWarning( string.Format("{0}.Animation Name : {1}",i, nAnimationNameList[i]) );
		}
	}

	/// <summary>
	/// Plays the first listed index immediately and queues each later one; an empty list does
	/// nothing.
	/// </summary>
	public void PlayContinuAnimation()
	{
		for( int i=0; i<nAnimationIndexList.Count; i++ )
		{
			if(i == 0)  PlayAnimation( nAnimationIndexList[i] );
			else        QueueAnimation( nAnimationIndexList[i] );
		}
	}

	public void PlayAnimation(int nIndex, bool bLoop = false)
	{
		goPlayer.animation.wrapMode = bLoop ? WrapMode.Loop : WrapMode.Once ;

		goPlayer.animation.Play( nAnimationNameList[nIndex] );
	}

	public void QueueAnimation(int nIndex)
	{
		goPlayer.animation.PlayQueued( nAnimationNameList[nIndex] );
	}

	public AnimationState FindAnimation(int nIndex)
	{
		int count = 0;
		foreach( AnimationState state in goPlayer.animation )
		{
			if(count == nIndex)
			{
				return state;
			}
			count ++;
		}

		// An index that is negative or past the last state yields null.
		return null;
	}
}
