/*
 * Status codes for a download-and-unzip flow: the overall result, what started a download, which
 * step raised an exception, and the stages of an HTTP download from setup through download, unzip
 * and cleanup. Every enum begins with Unknown, so a default value reads as Unknown.
 */
namespace DownLoadMng
{
	public enum DownLoadStatus
	{
		Unknown,
		OK,
		Timeout,
		Disconnected,
		NotFound,
		ConnectFailure,
		Exception,
	}

	public enum DownLoadType
	{
		Unknown,
		Login,
		Task,
		Manual,
	}

	public enum ExceptionStatus
	{
		Unknown,
		Bytes,
		Size,
		TimeOut,
		WWW,
		UnZip,
	}

	public enum HttpDownLoadStatus
	{
		Unknown,
		Awake,
		Start,
		InitDownLoadData,
		Ready,
		NoNeedDownLoad,
		DownLoadNew,
		DownLoadExists,
		DownLoadContinue,
		DownLoadCallback,
		DownLoadProgress,
		DownLoadFinishToUnZip,
		UnZipReady,
		UnZipStart,
		UnZipProgress,
		Success,
		DeleteZip,
		DestroyGameObject,
		AllFinish,
		Exception,
	}

	public enum ProgressStatus
	{
		Unknown,
		DownLoad,
		UnZip,
	}

	public enum UnZipStatus
	{
		Unknown,
		Start,
		Progress,
		OK,
		Exception,
	}
}
