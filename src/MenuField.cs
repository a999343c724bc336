using UnityEngine;
using UnityEngine.UI;

public class TestMenu : MonoBehaviour
{
	public System.Collections.Generic.List<TestField> lstTestFields = new System.Collections.Generic.List<TestField>();
	public virtual void SetLstTestField()
	{
		// Assumes at most six fields; more would index past lstFieldsName.
		for (int ii = 0; ii < lstTestFields.Count; ii++)
		{
			TestField temp = lstTestFields[ii];
			temp.field = TestField.lstFieldsName[ii];
			temp.factorBelong = TestField.lstFactorMinMax[ii];
			temp.SetAtStart();
		}
	}
}

public class TestMenuMoneyGem : TestMenu
{
	public bool firstActivate = true;
	public override void SetLstTestField()
	{
		// Setup runs only on the first activation, so later openings keep the same slider state.
		if (!firstActivate) { return; }
		firstActivate = false;
		for (int ii = 0; ii < lstTestFields.Count; ii++)
		{
			TestField temp = lstTestFields[ii];

			// Matches on the field already set on each TestField; every non-money field is treated
			// as gem.
			if (temp.field == TestField.pMoneyStr)
			{
				temp.factorBelong = TestField.pMoneyObj;
			}
			else
			{
				temp.factorBelong = TestField.pGemObj;
			}
			temp.SetAtStart();
		}
	}
}
