using System.Runtime.InteropServices;
namespace WelroLor
{
	/// <summary>
	/// readwrite form value. The completion of a node forces a sign activity. Hence, setting the 
	/// value of the node causes an approval action. Access to Enabled toggles sign ability.
	/// Enabled is disregarded during sign event processing. value and content are the same.
	/// When disabled, value is nullstring, nodeType is UNKOWN.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IComplexCOMControl
	{
		/// <summary>
		/// DispId 0 makes Value the default member, so scripts that read or assign the control
		/// itself reach this property.
		/// </summary>
		[DispId(0)]
		Microsoft.Office.Interop.InfoPath.Xml.IXMLDOMNode Value { get; set; }
		/// <summary>
		/// Scripts can bind to these DispIds directly, so changing them breaks hosts that already
		/// use them.
		/// </summary>
		[DispId(1)]
		bool Enabled{get; set;}
	} 
}
