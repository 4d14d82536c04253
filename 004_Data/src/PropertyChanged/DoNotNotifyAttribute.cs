/*
 * Defines an empty sealed attribute; having no members, it carries no values.
 */
using System;
namespace PropertyChanged
{
	internal sealed class DoNotNotifyAttribute : Attribute
	{ }
}
