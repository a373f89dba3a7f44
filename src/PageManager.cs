using UnityEngine;
using System.Collections.Generic;

public class PageManager : FSMManager
{
	//Page
	public List<Page>	m_listPage	= new List<Page>();

	/// <summary>
	/// Each page's state id is its index in the list, so the inspector order has to match the page
	/// index enums.
	/// </summary>
	override protected void Init()
	{
		base.Init();

        //UiPage
		int nCounter = 0;
		foreach(Page statePage in m_listPage )
		{
			AddState(nCounter++,statePage);
		}
	}
}
