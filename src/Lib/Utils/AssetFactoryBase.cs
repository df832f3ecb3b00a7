/*
 * Adds nothing to LogicBase; its constructor only passes the context on.
 */
using IZ.Core.Contexts;
using System.Security.AccessControl;

namespace Lib.Utils
{
	public class AssetFactoryBase : LogicBase
	{
		public AssetFactoryBase(IZContext context) : base(context)
		{
		}
	}
}
