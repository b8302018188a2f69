/*
 * Loads the GUI assembly's Resources class by name and checks that its 44 non-public static Icon
 * and Bitmap properties each return an object of their declared type.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Dorvodor.USBLink2.Tests
{
	public class GuiResourcesTests
	{
		[Fact]
		public void EveryIconAndBitmapIsShipped()
		{
			Type resources = Type.GetType("Dorvodor.USBLink2.GUI.Properties.Resources, Dorvodor.USBLink2.GUI", true);
			PropertyInfo[] images = resources.GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
				.Where(p => p.PropertyType == typeof(Icon) || p.PropertyType == typeof(Bitmap)).ToArray();
			Assert.Equal(44, images.Length);
			foreach (PropertyInfo image in images)
			{
				Assert.IsType(image.PropertyType, image.GetValue(null));
			}
		}
	}
}
