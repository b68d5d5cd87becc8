using System;

namespace BaseGui
{
	/// <summary>
	/// Who may do what, lowest first. The laser reports its level as a number (ACCESS_LEVEL), and
	/// the names the product GUIs use for the same rank share its number: 0 customer, 1 operator,
	/// 2 service, 3 engineering, 4 factory, 5 administrator (6, SYS, is above all of them).
	/// TransportLocked is below every level.
	/// </summary>
	public enum AccessLevel
	{
		TransportLocked = -1,
		User = 0,
		customer = 0,
		NORMAL = 0,
		Operator = 1,
		Maintainer = 2,
		Service = 2,
		Control = 2,
		Tech = 2,
		FieldService = 2,
		Debug = 3,
		ENGINEERING = 3,
		HardwareSupport = 3,
		DraviFen = 3,
		LEVEL_TALLAREX = 3,
		PosControl = 3,
		Factory = 4,
		FACTORY = 4,
		FactoryPC = 4,
		Admin = 5,
	}

	/// <summary>
	/// The names HyperNx gives the access levels.
	/// </summary>
	public static class AccessLevels
	{
		public const AccessLevel Operator = AccessLevel.Operator;
		public const AccessLevel Control = AccessLevel.Control;
		public const AccessLevel Developer = AccessLevel.Admin;
	}

	/// <summary>
	/// The name the old Monaco lookup table gives the production test level.
	/// </summary>
	public static class UserAccessLevel
	{
		public const AccessLevel ProdTest = AccessLevel.Factory;
	}
}

namespace SerialPortCommon
{
	/// <summary>
	/// The names CaponeGui's motor control gives the access levels.
	/// </summary>
	public static class AccessLevels
	{
		public const BaseGui.AccessLevel Programmer = BaseGui.AccessLevel.Factory;
		public const BaseGui.AccessLevel Administrator = BaseGui.AccessLevel.Admin;
	}
}
