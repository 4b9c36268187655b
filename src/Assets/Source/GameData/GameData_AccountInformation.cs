/*
 * Keeps the account login ID, password and resource version in one AccountInfo record. init reads
 * the record from the local SQLite data file, and the writeData override writes it back. Every
 * property setter changes one field and calls the base write(). Both database methods open their
 * own connection on the same path and disconnect and destroy it afterwards, whether or not
 * connecting succeeded.
 */
using System.Security.Policy;

using UnityEngine;
using GameCenter;






public class AccountInfo : SqliteProperty.SqliteData
{
	public string vLoginID = string.Empty;
	public string vLoginPW = string.Empty;

	public string vResourceVersion = string.Empty;
}

public class AccountInformation : GameData
{
	private AccountInfo vAccountInfo = new AccountInfo();
	public AccountInformation()
	{
	}

	public override void init ()
	{
		base.init ();
		vDataType = define.GameDataType.AccountInformation;

		loadDataBase ();
	}

	public override void destroy ()
	{
		base.destroy ();
	}

	public override void gameDataUpDate ()
	{
		base.gameDataUpDate();
	}

	public override void onPause(bool _value)
	{
	}

	public override void onResume(bool _value)
	{
	}

	protected override void writeData ()
	{
		base.writeData ();
		// Saves the whole record, not just the field that changed.
		saveDataBase ();
	}

	public override void loadDataBase()
	{
		string PATH = sFunction.getWriteFolder (sValue.gLocalData);

		SqliteProperty vLoadData = new SqliteProperty ();
		SqliteProperty.Error error = vLoadData.connect ( PATH);
		// On a connect error the record keeps its current values, which start as empty strings.
		if ( error == null) 
		{
			vLoadData.load<AccountInfo>(vAccountInfo);
		}
		vLoadData.disconnect ();
		vLoadData.destroy ();
	}

	protected void saveDataBase()
	{
		string PATH = sFunction.getWriteFolder (sValue.gLocalData);

		SqliteProperty connect = new SqliteProperty ();
		SqliteProperty.Error error = connect.connect(PATH);

		if(error == null)
			connect.save<AccountInfo>(vAccountInfo);

		connect.disconnect ();
		connect.destroy ();
	}

	public string p_Account_LoginID
	{
		get
		{
			return vAccountInfo.vLoginID;
		}
		set
		{
			vAccountInfo.vLoginID = value;
			write ();
		}
	}

	public string p_Account_LoginPW
	{
		get
		{
			return vAccountInfo.vLoginPW;
		}
		set
		{
			vAccountInfo.vLoginPW = value;
			write ();
		}
	}

	public string p_ResourceVersion
	{
		get
		{
			return vAccountInfo.vResourceVersion;
		}
		set
		{
			vAccountInfo.vResourceVersion = value;
			write ();
		}
	}

}
