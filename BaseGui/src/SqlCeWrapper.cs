using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;

namespace BaseGui
{
	/// <summary>
	/// The log database of the connected lasers: each laser (product and serial number) is a
	/// system, each parameter name of a product has an id (and may have a description), and every logged reading is a row of
	/// system, parameter, time (UTC), value and text.
	/// </summary>
	public class SqlCeWrapper : SqlCeInterface
	{
		/// <summary>
		/// The products the GUIs know; the laser names its product with one of these names.
		/// </summary>
		public enum Products
		{
			Unknown,
			Aerix5hb,
			Aerix5thb,
			Aerix5thsb,
			ASE_FLEX,
			BoundiQ,
			CAPrC_1_030,
			CHAMELEON_COMPACT,
			Chameleon_Compact,
			Chameleon_Ultra,
			Chameleon_Vision_II,
			Chameleon_Vision_II_High_Energy,
			CryLas_FTSS360_Q_FH20,
			Explorer,
			FourHarmonicGenerator,
			FourthHarmonicLaser,
			FrequencyQuintupler,
			FrequencyTripler,
			Genis5b,
			Genis5bLf,
			Harmonic_Generator,
			Helix,
			Helix5hb,
			Helix5hsb,
			Helix5sb,
			Helix5ssb,
			Helix5thb,
			Helix5thsb,
			Helix5tsb,
			HyperRapid_HR,
			HyperRapid_TS,
			Laser,
			Marketing,
			Monaco,
			Monaco_CW,
			Monaco_CW_HP,
			Monaco_GD,
			Monaco_HE,
			Monaco_HE_ABBE,
			Monaco_HE_MLA,
			Monaco_HP,
			Monaco_HPKL,
			Monaco_HPKL_1,
			Monaco_HX,
			Monaco_HX_OEM,
			Monaco_HX_SL,
			Monaco_IR1000_v24,
			Monaco_IR1000_v40,
			Monaco_Q,
			Monaco_QD,
			Monaco_SpecMaster,
			Monaco_v40,
			MonacoLFC,
			MonacoPlus,
			MonacoPlus_CTH_SpecMaster,
			MonacoPlus_GDLD,
			MS350Gg,
			MS350Gs,
			NXHCG,
			Obis0408,
			OBIS_Light_Cube,
			OBIS_LS,
			OBIS_LS_VFL,
			OBIS_LX_SA,
			OBIS_SingleLine,
			OBIS_TS_SL_125,
			ObisLx,
			ObisLx87,
			Oscillator,
			prodMidIR_v24,
			prodMidIR_v40,
			prodUVLD1_v24,
			prodUVLD1_v40,
			prodUVLD2_v24,
			prodUVLD2_v40,
			PRSL,
			Quadrupler,
			Silla,
			Stiletto_8W,
			TransverseExcitedAtmosphericFHGHarmonicSeparator,
			Tripler,
			Verdi_G_10,
			Verdi_G_18,
			Verdi_G_2,
			Verdi_G_5,
			Verdi_V_10,
			Verdi_V_18,
			Verdi_V_2,
			Verdi_V_5,
			Verdi_V_6,
			Verdi_V_8,
			W128i5b,
			Wedge,
			Nx266_INF,
			Nx332_30,
			Nx332_50,
			Nx343_120,
			Nx343_30,
			Nx343_50,
			Nx343_80,
			Nx349_100,
			Nx349_120,
			Nx349_30,
			Nx349_50,
			Nx349_60,
			Nx349_80,
			NxMiniUv,
			NxUv,
		}

		/// <summary>
		/// The log database in the user's application data folder.
		/// </summary>
		public SqlCeWrapper()
			: this(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SytaZo"), "DataLog.sdf"))
		{
		}

		public SqlCeWrapper(string fileName)
			: base(fileName)
		{
		}

		/// <summary>
		/// Serial numbers as the laser sends them may carry blanks, quotes or NULs around them.
		/// </summary>
		public string TrimSerialNumber(string serialNumber)
		{
			if (serialNumber == null)
			{
				return null;
			}
			return serialNumber.Trim(new char[] { ' ', '\t', '\r', '\n', '\0', '"' });
		}

		public string GetProductDescription(SqlCeWrapper.Products product)
		{
			return product.ToString().Replace('_', ' ');
		}

		/// <summary>
		/// The id of the laser with this product and serial number, added when first seen.
		/// </summary>
		public int GetSystemID(SqlCeWrapper.Products product, string serialNumber)
		{
			lock (connection)
			{
				object id = Scalar("SELECT systemID FROM Systems WHERE product = @product AND serialNumber = @serialNumber",
					new SqlCeParameter("@product", (int)product), new SqlCeParameter("@serialNumber", serialNumber));
				if (id == null)
				{
					Execute("INSERT INTO Systems (product, serialNumber) VALUES (@product, @serialNumber)",
						new SqlCeParameter("@product", (int)product), new SqlCeParameter("@serialNumber", serialNumber));
					id = Scalar("SELECT last_insert_rowid()");
				}
				return Convert.ToInt32(id);
			}
		}

		public bool ChangeSerialNumber(int systemID, string serialNumber)
		{
			return Execute("UPDATE Systems SET serialNumber = @serialNumber WHERE systemID = @systemID",
				new SqlCeParameter("@serialNumber", serialNumber), new SqlCeParameter("@systemID", systemID)) > 0;
		}

		public bool ChangeProduct(int systemID, SqlCeWrapper.Products product)
		{
			return Execute("UPDATE Systems SET product = @product WHERE systemID = @systemID",
				new SqlCeParameter("@product", (int)product), new SqlCeParameter("@systemID", systemID)) > 0;
		}

		/// <summary>
		/// The id of a parameter of a product, added when first asked for; the log thread reads
		/// every parameter that has one.
		/// </summary>
		public int GetParamID(SqlCeWrapper.Products product, string param)
		{
			lock (connection)
			{
				object id = Scalar("SELECT paramID FROM Params WHERE product = @product AND param = @param",
					new SqlCeParameter("@product", (int)product), new SqlCeParameter("@param", param));
				if (id == null)
				{
					Execute("INSERT INTO Params (product, param) VALUES (@product, @param)",
						new SqlCeParameter("@product", (int)product), new SqlCeParameter("@param", param));
					id = Scalar("SELECT last_insert_rowid()");
				}
				return Convert.ToInt32(id);
			}
		}

		/// <summary>
		/// The names of the parameters of a product, in the order they were added.
		/// </summary>
		public List<string> GetParams(SqlCeWrapper.Products product)
		{
			List<string> names = new List<string>();
			using (SqlCeCommand command = Command("SELECT param FROM Params WHERE product = @product ORDER BY paramID",
				new SqlCeParameter("@product", (int)product)))
			{
				SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.None);
				while (rs.Read())
				{
					names.Add(rs.GetString(0));
				}
				rs.Close();
			}
			return names;
		}

		/// <summary>
		/// The descriptions the log database holds for parameters of a product, by name.
		/// </summary>
		public Dictionary<string, string> GetParamDescriptions(SqlCeWrapper.Products product)
		{
			Dictionary<string, string> descriptions = new Dictionary<string, string>();
			using (SqlCeCommand command = Command("SELECT param, description FROM ParamDescriptions WHERE product = @product",
				new SqlCeParameter("@product", (int)product)))
			{
				SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.None);
				while (rs.Read())
				{
					descriptions[rs.GetString(0)] = rs.GetString(1);
				}
				rs.Close();
			}
			return descriptions;
		}

		public void WriteData(int systemID, int paramID, LogData logData)
		{
			Execute("INSERT INTO LogData (systemID, paramID, timeStamp, value, text) VALUES (@systemID, @paramID, @timeStamp, @value, @text)",
				new SqlCeParameter("@systemID", systemID), new SqlCeParameter("@paramID", paramID), new SqlCeParameter("@timeStamp", logData.timeStamp),
				new SqlCeParameter("@value", logData.dataValid ? (object)logData.data : null), new SqlCeParameter("@text", logData.text));
		}

		/// <summary>
		/// The logged readings of one parameter of one system, newest first: column 0 is the time
		/// (UTC), 1 the value (null when the reading was no number) and 2 the text. where, when
		/// not empty, narrows the rows further and takes its values from parameters. Null when the
		/// query fails.
		/// </summary>
		public SqlCeResultSet ReadData(int systemID, int paramID, string where, List<SqlCeParameter> parameters)
		{
			string sql = "SELECT timeStamp, value, text FROM LogData WHERE systemID = @systemID AND paramID = @paramID";
			if (!string.IsNullOrEmpty(where))
			{
				sql += " AND (" + where + ")";
			}
			SqlCeCommand command = Command(sql + " ORDER BY timeStamp DESC",
				new SqlCeParameter("@systemID", systemID), new SqlCeParameter("@paramID", paramID));
			if (parameters != null)
			{
				foreach (SqlCeParameter p in parameters)
				{
					command.Parameters.Add(p);
				}
			}
			try
			{
				return command.ExecuteResultSet(ResultSetOptions.Scrollable);
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
