// Stand-in for the one type of the Syncfusion grid library that the programs name: the library is not served.
namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridHorizontalAlignment { Left, Center, Right }
}
