using System;
using System.IO;
using System.Net;

namespace VelvaVik
{
	/// <summary>
	/// Uploads a file to an FTP server block by block, so that the caller can show the progress.
	/// </summary>
	public class FTP
	{
		private const int BLOCKSIZE = 4096;
		private string server, user, password;
		private string directory = "/";
		private FileStream localStream;
		private Stream remoteStream;
		private FtpWebRequest uploadRequest;

		public bool IsConnected;
		public long BytesTotal;
		public long FileSize;

		public FTP(string server, string user, string password)
		{
			this.server = server;
			this.user = user;
			this.password = password;
		}

		private FtpWebRequest Request(string path, string method)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + server + path);
			request.Method = method;
			request.Credentials = new NetworkCredential(user, password);
			return request;
		}

		/// <summary>
		/// Logs in to the server; throws when it cannot be reached or refuses the login.
		/// </summary>
		public void Connect()
		{
			Request("/", WebRequestMethods.Ftp.ListDirectory).GetResponse().Close();
			IsConnected = true;
		}

		public void ChangeDir(string dir)
		{
			directory = dir.TrimEnd('/') + "/";
		}

		public void OpenUpload(string localFile, string remoteName)
		{
			localStream = new FileStream(localFile, FileMode.Open, FileAccess.Read);
			FileSize = localStream.Length;
			BytesTotal = 0;
			uploadRequest = Request(directory + Uri.EscapeDataString(remoteName), WebRequestMethods.Ftp.UploadFile);
			remoteStream = uploadRequest.GetRequestStream();
		}

		/// <summary>
		/// Sends the next block of the file and returns its size; 0 once the whole file is sent.
		/// </summary>
		public int DoUpload()
		{
			byte[] buffer = new byte[BLOCKSIZE];
			int count = localStream.Read(buffer, 0, BLOCKSIZE);
			if (count > 0)
			{
				remoteStream.Write(buffer, 0, count);
				BytesTotal += count;
				return count;
			}
			localStream.Close();
			remoteStream.Close();
			uploadRequest.GetResponse().Close();
			return 0;
		}

		public void Disconnect()
		{
			if (localStream != null)
				localStream.Close();
			if (remoteStream != null)
				remoteStream.Close();
			IsConnected = false;
		}
	}
}
