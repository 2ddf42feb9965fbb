using System.Collections.Generic;



namespace ChartsWindows
{
	/// <summary>
	/// Plain field holder; the unsafe pointer members need an unsafe context to read or set, and
	/// the brush count must match the sliceBrushs array length.
	/// </summary>
	class PIE2DCHART_PARAMETERS
	{
		// 图表标题
		public string		chartTitle;

		// x轴的旋转角度
		public int			nXRotatAngle;
		// y轴的旋转角度
		public int			nYRotatAngle;
		//扇形的起始角度
		public int			nStartAngle;

		// 图表的厚度
		public int			nDepth;

		// 颜色信息
		public unsafe tagLOGBRUSH *sliceBrushs;
		// 颜色个数
		public int nBrCount;

		// 图例名称集合
		public List<string> legendNames;
		// 图例取值集合
		public List<double> legendValues;

		// 图例位置
		public _LegendPos	legendPos;

		// 矩形区域
		public unsafe L_RECTD	*pChartRect;

		// 标题的字体属性
		public unsafe _VALUESPROPERTIES	*pTitleProps;
	};
}
