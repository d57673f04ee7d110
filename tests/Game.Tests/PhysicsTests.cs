/*
 * Sets up a hit ball the way the game does and checks its flight in four cases: a fair home run, a
 * shorter fly that lands and bounces over the fence, a foul past the line, and a grounder that
 * rolls to rest and can be intercepted. Hit resets Host state each time, so every test gets a
 * fresh ball registered with GlobalData. The last test loads formation data on its own to look up
 * a defensive shift.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Ball flight through the game's own hit-ball path (GlobalData.SetHitBall, the MakeSMBall setup,
// GameRule.CheckFoulBall, PhysicsUtil.GetNearestPosition) and a defensive shift from shipped data.
public class PhysicsTests
{
	static BallPhysics3 Hit(float lh, float lr, float force)
	{
		// State is reset before the new ball is registered, so GetBallPhysic returns this ball and
		// no earlier one.
		Host.Reset();
		GlobalData.SetHitBall(new GameObject("BALL_SM").AddComponent<BallPhysics3>().gameObject);
		BallPhysics3 b = GlobalData.GetBallPhysic();
		// The LR angle is set both as a degree and as a yaw rotation of the same size. The LH
		// angle, mass and start point are also in place before AddForce, which must accept the
		// hit.
		b.SetLRDegree(lr);
		b.SetRotation(Quaternion.Euler(0, lr, 0));
		b.SetMass(PhysicsUtil.cfBallMass);
		b.SetLHDegree(lh);
		b.SetStartPos(new Vector3(0, 1, 0.5f));
		Assert.True(b.AddForce(force, false));
		return b;
	}

	[Fact]
	public void FlyBallOverCenterFenceIsFairHomeRun()
	{
		BallPhysics3 b = Hit(30, 0, 330);
		Assert.True(b.IsOverFence(out BALL_PHYSICS_STATUS s));
		Assert.Equal(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, s);
		// The ball clears the fence with no bounce first, and its landing point lies beyond z 122
		// on the center line.
		Assert.True(b.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).z > 122);
		Assert.False(GameRule.CheckFoulBall());
	}

	[Fact]
	public void ShorterFlyLandsInFieldAndBouncesOver()
	{
		BallPhysics3 b = Hit(30, 0, 300);
		Vector3 p = b.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		// With force 300 instead of 330, the ball first touches the ground between z 95 and 115,
		// then clears the fence after that first bounce.
		Assert.InRange(p.z, 95f, 115f);
		Assert.Equal(0f, p.y, 2);
		Assert.True(b.IsOverFence(out BALL_PHYSICS_STATUS s));
		Assert.Equal(BALL_PHYSICS_STATUS.eBPS_1_IMPACT, s);
	}

	[Fact]
	public void BallPastFoulLineIsFoul()
	{
		// An LR angle of 60 degrees takes the ball outside the foul line.
		Hit(20, 60, 280);
		Assert.True(GameRule.CheckFoulBall());
	}

	[Fact]
	public void GrounderBouncesThenRollsToRest()
	{
		// A negative LH angle sends the ball downward, so it stays in the park.
		BallPhysics3 b = Hit(-8, 10, 250);
		Assert.False(b.IsOverFence(out _));
		BallRollItem2 roll = b.GetBallRollItem(BALL_PHYSICS_STATUS.eBPS_1_ROLLING);
		Assert.True(roll.GetUseItem());
		// Rolling begins at the third impact and ends at the ball's live time. Five units past the
		// live time, the ball still sits at the roll's end point.
		Assert.Equal(b.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_3_IMPACT), roll.GetStartTime(), 3);
		Assert.Equal(b.GetLiveTime(), roll.GetEndTime(), 3);
		Assert.Equal(roll.GetImpactPos(), b.GetPosition(b.GetLiveTime() + 5));
		// GetNearestPosition must find a point on the path within 1.5 of (9, 0, 50), reached at a
		// positive time.
		Assert.True(PhysicsUtil.GetNearestPosition(b, new Vector3(9, 0, 50), out Vector3 pos, out float t));
		Assert.True(Vector3.Distance(pos, new Vector3(9, 0, 50)) < 1.5f && t > 0);
	}

	[Fact]
	public void DefensiveShiftFoundById()
	{
		string d = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(d, "Resources/TBL/FormationData.txt"))) d = Path.GetDirectoryName(d);
		Host.Reset();
		EngineHost.ResourcesRoot = Path.Combine(d, "Resources");
		FormationDataManager m = new FormationDataManager();
		Assert.True(m.Initialize());
		Assert.True(m.FindDefShiftData(400001, out FormationData f));
		Assert.False(string.IsNullOrEmpty(f.m_Name));
		// Shift 400001 places the center fielder deeper in z than the shortstop, and id 1 names no
		// shift.
		Assert.True(f.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN).z > f.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN).z);
		Assert.False(m.FindDefShiftData(1, out _));
	}
}
