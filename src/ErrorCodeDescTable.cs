using MOBAProtocol;

/// <summary>
/// Error code describe
/// </summary>
public class ErrorCodeDescTable
{
	/// A class of error message
	public class ErrorCodeDescItem
	{
		/// <summary>
		/// Protocol code this entry translates. A code with no entry in DescTable gets no
		/// description from this table, and nothing here stops two entries from sharing a code.
		/// </summary>
		public ErrCodeDefine ErrCode;	//Error code
		/// <summary>
		/// Text already localized when the table is built, not a localization key. It stays in the
		/// language that was active at that moment.
		/// </summary>
		public string Desc;	//Describle
	}

	/// <summary>
	/// The initializer runs once, on first use of ErrorCodeDescTable, and calls Localization.Get
	/// for every entry then. Messages therefore never follow a later language change, and the
	/// localization data must be loaded before the first access. If Localization.Get throws here,
	/// the type fails to initialize and every later access to the table throws
	/// TypeInitializationException. Keys run Text_ErrorCodeDescTable_1 to _32 in entry order, so a
	/// new entry needs a matching key in the localization data. The array is public, static and
	/// writable, so any caller can change entries for the whole client.
	/// </summary>
	public static ErrorCodeDescItem[] DescTable = {
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_AccountNotFound, Desc = Localization.Get("Text_ErrorCodeDescTable_1")},////Account not found
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_Login_Passwork, Desc = Localization.Get("Text_ErrorCodeDescTable_2")},////Wrong password
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_AccountLocked, Desc = Localization.Get("Text_ErrorCodeDescTable_3")},////Account locked
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_DistributeWorldserverFail, Desc = Localization.Get("Text_ErrorCodeDescTable_4")},////Unable to receive World Server addess.
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_ReConnectWorldserverTimeOut, Desc = Localization.Get("Text_ErrorCodeDescTable_5")},////Connect World Server timeout.
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_Login_UserNotFind, Desc = Localization.Get("Text_ErrorCodeDescTable_6")},////Login not found
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_Login_AlreadyInWorld, Desc = Localization.Get("Text_ErrorCodeDescTable_7")},////Already in world
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_CreateCharacter_Failed, Desc = Localization.Get("Text_ErrorCodeDescTable_8")},////Failed to create role
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_UserNotFind, Desc = Localization.Get("Text_ErrorCodeDescTable_9")},////User not found
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_CharacterAlreadyExists, Desc = Localization.Get("Text_ErrorCodeDescTable_10")},////Role already existed
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_CharacterNameHaveBaned, Desc = Localization.Get("Text_ErrorCodeDescTable_11")},
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_IsLocked, Desc = Localization.Get("Text_ErrorCodeDescTable_12")},////User has locked
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_CannotCreateCharacter, Desc = Localization.Get("Text_ErrorCodeDescTable_13")},////You can not create a role
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_WorldserverNotInit, Desc = Localization.Get("Text_ErrorCodeDescTable_14")},////World Server not initialized
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_Login_InvalidTicket, Desc = Localization.Get("Text_ErrorCodeDescTable_15")},////Invalid ticket
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_CreateCharacterSensitive, Desc = Localization.Get("Text_ErrorCodeDescTable_16")},////Creation of the characters contain sensitive words.
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_ErrorTimeStamp, Desc = Localization.Get("Text_ErrorCodeDescTable_17")},////Time synchronization error
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_AccountBaned, Desc = Localization.Get("Text_ErrorCodeDescTable_18")},////Account has been disable
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_RoleNameSyntaxError, Desc = Localization.Get("Text_ErrorCodeDescTable_19")},////Wrong role name
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_MaxGroupNum, Desc = Localization.Get("Text_ErrorCodeDescTable_20")},////Group is full
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_ThisLoginTypeCannotCreateCharacter, Desc = Localization.Get("Text_ErrorCodeDescTable_21")},////This login type is not allowed to create roles
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_FriendNotFound, Desc = Localization.Get("Text_ErrorCodeDescTable_22")},////Not found friend
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_HasNotEnoughSkillPoint, Desc = Localization.Get("Text_ErrorCodeDescTable_23")},////Insufficient skill points
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_WorldserverLogout, Desc = Localization.Get("Text_ErrorCodeDescTable_24")},////You have logged out
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_ParameterNotMatch, Desc = Localization.Get("Text_ErrorCodeDescTable_25")},
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_NotFoundNpc, Desc = Localization.Get("Text_ErrorCodeDescTable_26")},////Not found npc
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_HasNotMarryTarget, Desc = Localization.Get("Text_ErrorCodeDescTable_27")},//////Has no marry target
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_HasBeenFireCracker, Desc = Localization.Get("Text_ErrorCodeDescTable_28")},//////Has been fire cracker
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_HasBeenOverSlamLimit, Desc = Localization.Get("Text_ErrorCodeDescTable_29")},//////Has been over slam limit
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_ContainBadWords, Desc = Localization.Get("Text_ErrorCodeDescTable_30")},////Rename bad words
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_MasterLackOfLevel, Desc = Localization.Get("Text_ErrorCodeDescTable_31")},
		new ErrorCodeDescItem { ErrCode = ErrCodeDefine.MOBAErrCode_HasOnlyFewMoney, Desc = Localization.Get("Text_ErrorCodeDescTable_32")},
	};
}
