/*
 * Holds one value as a ValueType tag plus separate integer, double, string and CellRange fields.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.IO.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using ChartsWindows;
#pragma warning disable 0162
#pragma warning disable 0169
#pragma warning disable 0626
#pragma warning disable 0649
namespace XlsxWindows
{
	/// <summary>
	/// Empty is the only tag defined here.
	/// </summary>
	enum ValueType { Empty }

	class ExcelValue
	{
		public ValueType type;

		public Int32 bVal;

		public Double dVal;

		public string strVal;

		public CellRange cellRef;

		public ExcelValue()
		{
			// A new value is Empty, with zero numbers and a null string and range.
			type = ValueType.Empty;
			bVal = 0;
			dVal = (Double)0;
			strVal = null;
			cellRef = null;
		}
	}
}
