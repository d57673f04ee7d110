/*
 * Binds a player card UI, either found in an existing hierarchy or instantiated from a prefab.
 * AttachUI caches the front children, five back gauge rows and twenty enchant slots by name under
 * a root prefix. A front/back flag chooses which group SetActive and ToggleTrun make active.
 * DisplayPlayerCard records either a PlayerCard, reinitializing the owned base info from its card
 * ID, or a base info passed in. Destroy releases the cached children and, when the root was
 * instantiated here, the root too.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class PlayerCardDisplay
{
	private GameObject m_RootObj;

	/// <summary>
	/// Prefix for child names: the given root name plus an underscore, or empty for the
	/// instantiated prefab. Destroy also uses it to tell the two cases apart.
	/// </summary>
	private string m_RootName;

	private GameObject m_CardFrontGroup;

	private GameObject m_Grade;

	private GameObject m_Enchant;

	private GameObject m_Logo;

	private GameObject m_Photo;

	private GameObject m_PlayerName;

	private GameObject m_Position;

	private GameObject m_Kind;

	private GameObject m_KindBG;

	private GameObject m_Icon;

	private GameObject m_CardBackGroup;

	private GameObject[] m_Name;

	private GameObject[] m_base_Gauge;

	private GameObject[] m_Add_Gauge;

	private GameObject[] m_Add_Gauge_TD;

	private GameObject[] m_Total_Value;

	private GameObject[] m_Enchant_Slot;

	/// <summary>
	/// While set, ToggleTrun does nothing.
	/// </summary>
	private bool m_bTurnLock;

	/// <summary>
	/// Set when a PlayerCard was displayed last; null when an external base info was passed in.
	/// ToggleTrun uses it to pick which DisplayPlayerCard overload to replay.
	/// </summary>
	private PlayerCard m_PlayerCard;

	private BPlayerCardBaseInfo m_PlayerCard_BaseInfo;

	/// <summary>
	/// True shows the front group; applied only by SetActive(true) and ToggleTrun.
	/// </summary>
	private bool m_bFront = true;

	public bool m_bActive;

	public PlayerCardDisplay()
	{
	}

	/// <summary>
	/// Gauge rows are checked for null through m_Name alone; the other four arrays are destroyed
	/// alongside it.
	/// </summary>
	public void Destroy()
	{
		Object.Destroy(m_Grade);
		Object.Destroy(m_Enchant);
		Object.Destroy(m_Logo);
		Object.Destroy(m_Photo);
		Object.Destroy(m_PlayerName);
		Object.Destroy(m_Position);
		Object.Destroy(m_Kind);
		Object.Destroy(m_KindBG);
		Object.Destroy(m_Icon);
		for (int i = 0; i < 5; i++)
		{
			if (m_Name[i] != null)
			{
				Object.Destroy(m_Name[i]);
				Object.Destroy(m_base_Gauge[i]);
				Object.Destroy(m_Add_Gauge[i]);
				Object.Destroy(m_Add_Gauge_TD[i]);
				Object.Destroy(m_Total_Value[i]);
			}
		}
		for (int j = 0; j < 20; j++)
		{
			if (m_Enchant_Slot[j] != null)
			{
				Object.Destroy(m_Enchant_Slot[j]);
			}
		}
		// A root found under a caller's hierarchy is left to its owner; only the prefab instance
		// created by the parameterless Initialize is destroyed.
		if (m_RootName == string.Empty)
		{
			Object.Destroy(m_RootObj);
		}
	}

	/// <summary>
	/// rootObjName must name a direct child of rootObj; its own children must carry that name plus
	/// an underscore as a prefix.
	/// </summary>
	public void Initialize(GameObject rootObj, string rootObjName)
	{
		m_RootObj = rootObj.transform.Find(rootObjName).gameObject;
		m_RootName = rootObjName + "_";
		AttachUI();
		m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();
		SetTurn(bFront: true);
	}

	public void Initialize()
	{
		m_RootObj = Object.Instantiate(Resources.Load("UI/PlayerCardDisplay")) as GameObject;
		m_RootName = string.Empty;
		AttachUI();
		m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();
		SetTurn(bFront: true);
	}

	/// <summary>
	/// Every child must exist under the expected parent, since each Find result is dereferenced at
	/// once. Order matters: the front and back groups are found first and then searched.
	/// </summary>
	private void AttachUI()
	{
		string childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}";
		m_CardFrontGroup = m_RootObj.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'G'}{'r'}{'a'}{'d'}{'e'}";
		m_Grade = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'E'}{'n'}{'c'}{'h'}{'a'}{'n'}{'t'}";
		m_Enchant = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'L'}{'o'}{'g'}{'o'}";
		m_Logo = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'P'}{'h'}{'o'}{'t'}{'o'}";
		m_Photo = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'P'}{'l'}{'a'}{'y'}{'e'}{'r'}{'N'}{'a'}{'m'}{'e'}";
		m_PlayerName = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'M'}{'a'}{'i'}{'n'}{'P'}{'o'}{'s'}{'i'}{'t'}{'i'}{'o'}{'n'}";
		m_Position = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'K'}{'i'}{'n'}{'d'}";
		m_Kind = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'K'}{'i'}{'n'}{'d'}{'_'}{'B'}{'G'}";
		m_KindBG = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'F'}{'r'}{'o'}{'n'}{'t'}{'_'}{'E'}{'l'}{'i'}{'t'}{'e'}{'G'}{'r'}{'a'}{'d'}{'e'}";
		m_Icon = m_CardFrontGroup.transform.Find(childName).gameObject;
		childName = $"{m_RootName}{'B'}{'a'}{'c'}{'k'}";
		m_CardBackGroup = m_RootObj.transform.Find(childName).gameObject;
		m_Name = new GameObject[5];
		m_base_Gauge = new GameObject[5];
		m_Add_Gauge = new GameObject[5];
		m_Add_Gauge_TD = new GameObject[5];
		m_Total_Value = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Row and slot names are numbered from 1, so array index 0 matches the name suffix 1.
			childName = $"{m_RootName}{'B'}{'a'}{'c'}{'k'}{'_'}{'G'}{(i + 1).ToString()}";
			GameObject gaugeRow = m_CardBackGroup.transform.Find(childName).gameObject;
			m_Name[i] = gaugeRow.transform.Find(childName + "_Name").gameObject;
			m_base_Gauge[i] = gaugeRow.transform.Find(childName + "_Gauge_Base").gameObject;
			m_Add_Gauge[i] = gaugeRow.transform.Find(childName + "_Gauge_Add").gameObject;
			m_Add_Gauge_TD[i] = gaugeRow.transform.Find(childName + "_Gauge_Add_TD").gameObject;
			m_Total_Value[i] = gaugeRow.transform.Find(childName + "_Total_Value").gameObject;
		}
		childName = $"{m_RootName}{'B'}{'a'}{'c'}{'k'}{'_'}{'E'}{'n'}{'c'}{'h'}{'a'}{'n'}{'t'}";
		GameObject enchantGroup = m_CardBackGroup.transform.Find(childName).gameObject;
		m_Enchant_Slot = new GameObject[20];
		for (int j = 0; j < 20; j++)
		{
			childName = $"{m_RootName}{'B'}{'a'}{'c'}{'k'}{'_'}{'E'}{'n'}{'c'}{'h'}{'a'}{'n'}{'t'}{'_'}{'S'}{'l'}{'o'}{'t'}{(j + 1).ToString()}";
			m_Enchant_Slot[j] = enchantGroup.transform.Find(childName).gameObject;
		}
	}

	/// <summary>
	/// Only stores the side; the groups change when SetActive(true) or ToggleTrun runs next.
	/// </summary>
	public void SetTurn(bool bFront)
	{
		m_bFront = bFront;
	}

	public void ToggleTrun()
	{
		if (!m_bTurnLock)
		{
			m_bFront = !m_bFront;
			m_CardFrontGroup.SetActive(m_bFront);
			m_CardBackGroup.SetActive(!m_bFront);
			// Replays the last display call; with a PlayerCard this also reinitializes the base
			// info from its card ID.
			if (m_PlayerCard != null)
			{
				DisplayPlayerCard(m_PlayerCard);
			}
			else
			{
				DisplayPlayerCard(m_PlayerCard_BaseInfo);
			}
		}
	}

	public void SetTurnLock(bool bLock)
	{
		m_bTurnLock = bLock;
	}

	public void SetActive(bool bActive)
	{
		m_bActive = bActive;
		if (bActive)
		{
			m_RootObj.SetActive(value: true);
			m_CardFrontGroup.SetActive(m_bFront);
			m_CardBackGroup.SetActive(!m_bFront);
		}
		else
		{
			m_RootObj.SetActive(value: false);
		}
	}

	/// <summary>
	/// Sets the world position directly; the vector is not added to the current position.
	/// </summary>
	public void AdjustPos(Vector3 addPos)
	{
		m_RootObj.transform.position = addPos;
	}

	/// <summary>
	/// A null card is ignored and the previous state kept. The base info is initialized with the
	/// default bMyTeam of true.
	/// </summary>
	public void DisplayPlayerCard(PlayerCard cardinfo)
	{
		if (cardinfo != null)
		{
			m_PlayerCard = cardinfo;
			m_PlayerCard_BaseInfo.initialize(cardinfo.GetCardID());
		}
	}

	/// <summary>
	/// Replaces the owned base info, so later toggles use the instance passed in.
	/// </summary>
	public void DisplayPlayerCard(BPlayerCardBaseInfo baseInfo)
	{
		m_PlayerCard = null;
		m_PlayerCard_BaseInfo = baseInfo;
	}
}
