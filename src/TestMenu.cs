/*
 * Menus that set up lists of TestField rows. The base menu gives each row the name and range at
 * the same index in TestField's static lists, so the order of rows decides what each one controls.
 * The money and gem variant runs only once, keeps each row's own field, and gives the money range
 * to the money row and the gem range to every other row.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestMenu : MonoBehaviour
{
	public System.Collections.Generic.List<TestField> lstTestFields = new System.Collections.Generic.List<TestField>();
	public virtual void SetLstTestField()
	{
		for (int i = 0; i < lstTestFields.Count; i++)
		{
			TestField testField = lstTestFields[i];
			testField.field = TestField.lstFieldsName[i];
			testField.factorBelong = TestField.lstFactorMinMax[i];
			testField.SetAtStart();
		}
	}
}

public class TestMenuMoneyGem : TestMenu
{
	public bool firstActivate = true;
	public override void SetLstTestField()
	{
		// Later calls return early, so the rows keep the start values read on first activation.
		if (!firstActivate) { return; }
		firstActivate = false;
		for (int i = 0; i < lstTestFields.Count; i++)
		{
			TestField testField = lstTestFields[i];

			if (testField.field == TestField.pMoneyStr)
			{
				testField.factorBelong = TestField.pMoneyObj;
			}
			else
			{
				testField.factorBelong = TestField.pGemObj;
			}
			testField.SetAtStart();
		}
	}
}
