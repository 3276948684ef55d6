/*
 * Lists result codes, numbered implicitly from zero in declaration order, covering success, file
 * access, format, checksum, signature, key and environment outcomes.
 */
namespace ElveRel.Enums
{
	public enum Status
	{
		/// <summary>
		/// Ok is zero, so a default or uninitialized Status reads as Ok.
		/// </summary>
		Ok,
		CuCallError,
		OsCallError,
		NotImplemented,
		NotSupported,
		FileNotFound,
		PathTooLong,
		MoreData,
		FileBusyError,
		FileAccessError,
		FileToBigError,
		FileReadError,
		FileWriteError,
		InvalidParameter,
		PeImageInvalidPeStructure,
		PeImageErrorInCallback,
		PeImageFileMappingError,
		PeImageThereArePeImageCerts,
		CheckSumNotFound,
		Corrupted,
		WrongFormat,
		CheckInterrupted,
		CheckSkipped,
		TransportFolderNotSet,
		AlgorithmConflict,
		CheckSumDuplicateAttempt,
		ProductPathNotSet,
		NotEnoughMemory,
		SuppressByOS,
		GeneralError,
		InvalidUsage,
		DepCheckAlreadyInitialized,
		CheckSumUpdateAllowed,
		ProcessingCheckPoint,
		FileReadAccessError,
		FileSetPositionError,
		FileNotLoaded,
		UnexpectedReadSize,
		UnexpectedFileOffset,
		NoCommandsError,
		UndefinedFormat,
		Unexpected,
		UnexpectedPath,
		CantFindAppExecutable,
		UnexpectedSetPath,
		UnexpectedBinPath,
		SignatureNotFound,
		FileDuplication,
		InvalidKey,
		InvalidKeySize,
		SignatureVerificationError,
		/// <summary>
		/// New members go after this one, because inserting earlier shifts the implicit numbers of
		/// every later member.
		/// </summary>
		UnexpectedEnvironmentError
	}
}
