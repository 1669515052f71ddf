/*
 * Android helpers for provider search. One turns a list of heart ratings into matching SVG
 * drawables. The other copies a bundled PDF asset to external storage and asks the system to open
 * it in a viewer app.
 */
using System;
using Android.Content;
using System.Collections.Generic;
using XamSvg;
using Android.Content.PM;
using CrossCarrier.Model;
using Java.IO;
using System.IO;
using Android.Net;
using Android.Widget;
using Android.OS;
using Android.App;
using Android.Support.V4.App;
using Java.Lang;

namespace CrossCarrier.Droid
{
	public static class ProviderSearchDroidUtils
	{
		/// <summary>
		/// Loads the three heart drawables once and adds the same instance for each matching entry,
		/// so [Green, Green, Red] yields the green drawable twice, then red. Values other than
		/// Green, Yellow and Red are skipped, so the result can be shorter than the input. Yellow
		/// entries use the hearts_gray resource.
		/// </summary>
		public static List<SvgBitmapDrawable> getHeartsIcons(List<HeartsDisplayType> heartTypes, Context context)
		{
			SvgBitmapDrawable green = SvgFactory.GetDrawable(context.Resources, Resource.Raw.hearts_green, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.ResizeToFit);
			SvgBitmapDrawable yellow = SvgFactory.GetDrawable(context.Resources, Resource.Raw.hearts_gray, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.ResizeToFit);
			SvgBitmapDrawable red = SvgFactory.GetDrawable(context.Resources, Resource.Raw.hearts_red, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.ResizeToFit);

			List<SvgBitmapDrawable> heartsList = new List<SvgBitmapDrawable>();

			for (int i = 0; i < heartTypes.Count; i++)
			{
				if (heartTypes[i] == HeartsDisplayType.Green)
				{
					heartsList.Add(green);
				}
				else if (heartTypes[i] == HeartsDisplayType.Yellow)
				{
					heartsList.Add(yellow);
				}
				else if (heartTypes[i] == HeartsDisplayType.Red)
				{
					heartsList.Add(red);
				}
			}
			return heartsList;
		}

		public static void openPDFFile(Context context){
			var imageurl = Android.Net.Uri.Parse("file:///android_asset" + context.PackageName + "/pharmacyClinics.pdf").ToString();

			// Copies the asset into memory in reads of up to 16 KB until Read returns 0.
			byte[] buffer = new byte[2 * 8192];
			byte[] bytes;

			using (var fileStream = context.Assets.Open("pharmacyClinics.pdf"))
			{
				using (var ms = new MemoryStream())
				{
					int s;
					while ((s = fileStream.Read(buffer, 0, buffer.Length)) > 0)
					{
						ms.Write(buffer, 0, s);
					}
					bytes = ms.ToArray();
				}
			}

			var state = Android.OS.Environment.ExternalStorageState;
			{
				string mimeType = "";
				// The extension comes from the asset URL, which ends in "/pharmacyClinics.pdf", so
				// it resolves to ".pdf" and the switch picks "application/pdf".
				var fileExtension = System.IO.Path.GetExtension(imageurl);
				switch (fileExtension.ToLower())
				{
					case ".doc":
					case ".docx":
						mimeType = "application/msword";
						break;
					case ".pdf":
						mimeType = "application/pdf";
						break;
					case ".xls":
					case ".xlsx":
						mimeType = "application/vnd.ms-excel";
						break;
					case ".jpg":
					case ".jpeg":
					case ".png":
						mimeType = "image/jpeg";
						break;
					default:
						mimeType = "*/*";
						break;
				}
				// Writes the bytes to "report.pdf" at the root of external storage, replacing any
				// earlier copy, and exposes the file as a file URI.
				var fileName = Android.OS.Environment.ExternalStorageDirectory.Path + "/report" + fileExtension;
				System.IO.File.WriteAllBytes(fileName, bytes);
				var javaFile = new Java.IO.File(fileName);
				javaFile.SetReadable(true);
				var uri = Android.Net.Uri.FromFile(javaFile);

				var intent = new Intent(Intent.ActionView);

				intent.SetDataAndType(uri, mimeType);
				// NewTask is set because the context may not be an activity. If no app can handle
				// the type, a toast is shown instead of letting the exception escape.
				intent.SetFlags(ActivityFlags.ClearWhenTaskReset | ActivityFlags.NewTask);
				try
				{
					context.StartActivity(intent);
				}
				catch (System.Exception e)
				{
					Toast.MakeText(context, "No Application Available to View PDF", ToastLength.Short).Show();
				}
			}
		}
	}
}
