// Stand-in for the supplier's live price and stock web service, which cannot be had here.
// It answers the SOAP call GetTheData(custCode, catCode, partNo) on http://127.0.0.1:8085/
// with the part's row of its own stock file (Stock.xml beside this file, in the schema of
// src/Stock.xsd): a table with no rows for an unknown part.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

class LiveService
{
	static void Main(string[] args)
	{
		DataSet stock = new DataSet();
		stock.ReadXmlSchema(args[1]);
		stock.ReadXml(args[0]);
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(args.Length > 2 ? args[2] : "http://127.0.0.1:8085/");
		listener.Start();
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			try
			{
				XmlDocument request = new XmlDocument();
				request.Load(context.Request.InputStream);
				string partNo = request.GetElementsByTagName("partNo")[0].InnerText;
				DataTable answer = stock.Tables[0].Clone();
				foreach (DataRow row in stock.Tables[0].Select("ItemNo = '" + partNo.Replace("'", "''") + "'"))
					answer.ImportRow(row);
				// The rows' root is put outside the response's namespace, as the schema says.
				new DataSet("NewDataSet").Tables.Add(answer);
				XmlWriterSettings noDeclaration = new XmlWriterSettings();
				noDeclaration.OmitXmlDeclaration = true;
				StringWriter schema = new StringWriter(), data = new StringWriter();
				using (XmlWriter xw = XmlWriter.Create(schema, noDeclaration))
					answer.WriteXmlSchema(xw);
				using (XmlWriter xw = XmlWriter.Create(data, noDeclaration))
					answer.WriteXml(xw, XmlWriteMode.DiffGram);
				string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
					"<soap:Body><GetTheDataResponse xmlns=\"http://tempuri.org/\"><GetTheDataResult>" + schema +
					data.ToString().Replace("<NewDataSet>", "<NewDataSet xmlns=\"\">") +
					"</GetTheDataResult></GetTheDataResponse></soap:Body></soap:Envelope>";
				byte[] body = Encoding.UTF8.GetBytes(envelope);
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				context.Response.StatusCode = 500;
			}
			context.Response.Close();
		}
	}
}
