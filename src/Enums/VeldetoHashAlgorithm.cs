/*
 * Lists hash algorithms; Undefined is -1, so the default zero is GostR256.
 */
namespace ElveRel.Enums
{
	public enum VeldetoHashAlgorithm
	{
		Undefined = -1,
		GostR256,
		GostR512,
		Sha1,
		Sha256,
		Sha384,
		Sha512
	}
}
