/*
 * On Awake, loads a costume item under this object, scales it, fills it from the hero info for
 * m_ihsn and disables its BoxColliders.
 */
using UnityEngine;

public class CreateCostumeHelp : BaseBehaviour
{
	/// <summary>
	/// Default 0 scales the item to zero size, so set it in the inspector.
	/// </summary>
	[SerializeField]
	private float m_scale = 0;
	[SerializeField]
	private int m_ihsn;

	void Awake()
	{
		ShowCostumeItem();
	}

	void ShowCostumeItem()
	{
		Info.InfoHero2 infoHero2 = infoManager.infoHeroMap[m_ihsn];
		if( infoHero2 == null )
			return;

		var show = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Costume_CostumeItem);
		var costumeItem = show.GetComponent<CostumeItem>();

		costumeItem.transform.localScale = Vector3.one * m_scale;

		costumeItem.ShowUIFromHelp( infoHero2 );


		foreach( var tmp in costumeItem.GetComponentsInChildren<BoxCollider>() )
		{
			tmp.enabled = false; 
		}
	}
}
