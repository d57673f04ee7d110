/*
 * Wraps FtpWebRequest for two remote operations, creating a directory and uploading a stream as a
 * file, each authenticated with the given user name and password.
 */
using UnityEngine;
using System.Net;
using System.IO;

public class FtpManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Returns true when MKD succeeds, and also when the server replies with
	/// ActionNotTakenFileUnavailable. Other FTP errors, and URLs that do not yield an
	/// FtpWebRequest, return false.
	/// </summary>
	public bool CreateDirectory( string TargetUrl, string userIdentity, string userPassword )
	{
		try
		{
			FtpWebRequest reqFTP = WebRequest.Create( new System.Uri( TargetUrl ) ) as FtpWebRequest;
			if (reqFTP == null)
			{
				return false;
			}
			reqFTP.Method = "MKD";
			reqFTP.Credentials = new NetworkCredential( userIdentity, userPassword  );
			
			var response = reqFTP.GetResponse() as FtpWebResponse;
			if (response == null)
			{
				return false;
			}
			response.Close();
			return true;
		}
		catch ( WebException ex )
		{
			FtpWebResponse response = ex.Response as FtpWebResponse;
			if (response == null)
			{
				return false;
			}
			if( response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable )
			{
				response.Close();
				return true;
			}
			response.Close();
			return false;
		}
	}

	public bool UploadContent( string TargetUrl, string userIdentity, string userPassword, Stream contentStream, bool passiveMode )
	{
		// A null, empty or unreadable stream is rejected. The copy starts at the stream's current
		// position while ContentLength is set to its full Length, so the stream should be at
		// position 0.
		if( contentStream == null || contentStream.Length.Equals( 0 ) || contentStream.CanRead == false)
		{
			return false;
		}

		var reqFTP = WebRequest.Create( new System.Uri( TargetUrl ) ) as FtpWebRequest;
		if (reqFTP == null)
		{
			return false;
		}
		reqFTP.Credentials = new NetworkCredential( userIdentity, userPassword  );
		reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
		reqFTP.KeepAlive = false;
		reqFTP.UsePassive = passiveMode;
		reqFTP.UseBinary = true;
		reqFTP.ContentLength = contentStream.Length;

		// Nothing here catches exceptions from opening the request stream or fetching the
		// response, so they reach the caller.
		var ftpStream = reqFTP.GetRequestStream();
		try
		{
            int readBytes = 0;
            const int bufferSize = 64000;
            byte[] buffer = new byte[bufferSize];

            while ((readBytes = contentStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                ftpStream.Write(buffer, 0, readBytes);
            }
        }
		finally
		{
			if(ftpStream != null)
			{
				ftpStream.Dispose();
			}
		}

		var response = reqFTP.GetResponse() as FtpWebResponse;
		if (response == null)
		{
			return false;
		}
		Debug.Log( response.StatusCode.ToString() );
		// Success means the final status is ClosingData (226). Every other status gives false.
		return response.StatusCode.Equals( FtpStatusCode.ClosingData );
	}
}
