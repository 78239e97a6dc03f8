using System;
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace VelvaVik.DirectLiveWeb
{
	/// <summary>
	/// SOAP client of the supplier's live price and stock service; its address is the
	/// DirectLiveWebService setting of App.config.
	/// </summary>
	[WebServiceBinding(Name = "DirectServiceSoap", Namespace = "http://tempuri.org/")]
	public class DirectService : SoapHttpClientProtocol
	{
		public DirectService()
		{
			this.Url = ConfigurationManager.AppSettings["DirectLiveWebService"];
		}

		/// <summary>
		/// Returns the StockLevel, UnitPrice and Certificate of a part; no rows for an unknown part.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/GetTheData", RequestNamespace = "http://tempuri.org/",
			ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal,
			ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataTable GetTheData(string custCode, string catCode, string partNo)
		{
			object[] results = this.Invoke("GetTheData", new object[] {custCode, catCode, partNo});
			return (DataTable)results[0];
		}
	}
}
