/*
 * Byte-sized file access levels, ascending from OwnerAdmin 0 to PublicWrite 255.
 */
namespace Veldetro.Core.Files;
public enum DataFileAccess : byte{
	OwnerAdmin		=   0,
	RegisteredRead	=  64,
	Purchased 		= 128,
	PublicRead		= 240,
	PublicWrite		= 255,
}
