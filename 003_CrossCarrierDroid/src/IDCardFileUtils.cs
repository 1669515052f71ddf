/*
 * Stores ID cards as JSON lists in app-private storage and manages a folder for card images taken
 * with the camera. Two lists are kept apart: one is saved from API results and one is built
 * locally. Each list is a single file inside the idcards directory, and every read or write finds
 * that directory again through GetDirectoryForIdCards. Reads deserialize on the calling thread and
 * return an empty list when the file is absent, while writes serialize on the caller and write the
 * file on a thread-pool task. Local edits load the whole list, change it and save it all back, and
 * CreateDate serves as each card's key.
 */
using System;
using Android;
using Java.IO;
using Newtonsoft.Json;
using CrossCarrier.Model;
using System.IO;
using Android.Content;
using System.Collections.Generic;
namespace CrossCarrier.Droid
{
	public static class IDCardFileUtils
	{
		

		/// <summary>
		/// Name of the folder passed to Context.GetDir; the two list names below are used as plain
		/// file names inside it.
		/// </summary>
		public static string ID_CARD_DIRECTORY = "idcards";
		public static string ID_CARD_LIST_DIRECTORY_MEMORY = "idcardlist";
		public static string ID_CARD_LIST_DIRECTORY_API = "idcardlistapi";
		/// <summary>
		/// Subfolder of FilesDir that holds the camera images.
		/// </summary>
		public static string ID_CARD_DIRECTORY_FROM_CAMERA = "idcard_images";
		public static string ID_CARD_CAMERA_FRONT = "frontIdCardImage";
		public static string ID_CARD_CAMERA_BACK = "backIdCardImage";

		/// <summary>
		/// Returns FilesDir/idcard_images, creating it and any missing parents on first use so
		/// callers can write into it directly.
		/// </summary>
		public static Java.IO.File GetDirectoryForIdCardImagesFromCamera(Context context)
		{
			Java.IO.File file = new Java.IO.File(context.FilesDir, ID_CARD_DIRECTORY_FROM_CAMERA);
			if (!file.Exists())
				file.Mkdirs();
			return file;
		}

		/// <summary>
		/// Deletes one image by name from the camera folder; if the file is not there, Java's
		/// Delete returns false, which is ignored, so the call does nothing.
		/// </summary>
		public static void DeleteFileFromDirectoryForIdCardImagesFromCamera(Context context, string fileName)
		{
			Java.IO.File directory = GetDirectoryForIdCardImagesFromCamera(context);
			if (directory != null)
			{
				Java.IO.File deleteFile = new Java.IO.File(Path.Combine(directory.Path, fileName));
				if (deleteFile != null)
					deleteFile.Delete();
			}
		}

		public static Java.IO.File GetDirectoryForIdCards(Context context)
		{
			// GetDir returns the app's private folder for this name and creates it if needed, and
			// mode 0 is MODE_PRIVATE.
			Java.IO.File file = context.GetDir(ID_CARD_DIRECTORY, 0);
			if (!file.Exists())
				file.Mkdirs();
			return file;
		}


		/// <summary>
		/// Reads the API list on the calling thread. FromResult only wraps the list that is already
		/// built, so the returned task is already complete, and a missing file yields an empty
		/// list.
		/// </summary>
		public static async System.Threading.Tasks.Task<List<IdCard>> GetSavedIdCardListFromAPI(Context context)
		{
			List<IdCard> idCardList;
			string listLocation = Path.Combine(GetDirectoryForIdCards(context).Path, ID_CARD_LIST_DIRECTORY_API);
			Java.IO.File listFile = new Java.IO.File(listLocation);
			if (listFile.Exists())
			{
				var reader = new StreamReader(listLocation);
				string idCardListString = reader.ReadToEnd();
				idCardList = JsonConvert.DeserializeObject<List<IdCard>>(idCardListString);
				reader.Close();
			}
			else
			{
				idCardList = new List<IdCard>();
			}
			return await System.Threading.Tasks.Task.FromResult(idCardList); 
		}

		public static async System.Threading.Tasks.Task SaveIdCardListFromApi(Context context, List<IdCard> idCardList)
		{
			// Removes the old file before writing, so an empty list still leaves a file holding
			// the serialized empty array.
			await DeleteAllSavedIdCardsFromApi(context);
			string idCardListString = JsonConvert.SerializeObject(idCardList);
			Java.IO.File directory = GetDirectoryForIdCards(context);
			string listLocation = Path.Combine(directory.Path, ID_CARD_LIST_DIRECTORY_API);
			// Only the file write runs on the thread pool, because serialization has already
			// happened on the caller.
			await System.Threading.Tasks.Task.Run(() =>
			{
				var writer = new StreamWriter(listLocation);
				writer.Write(idCardListString);
				writer.Close();
			});
		}

		public static async System.Threading.Tasks.Task DeleteAllSavedIdCardsFromApi(Context context)
		{
			string listLocation = Path.Combine(GetDirectoryForIdCards(context).Path, ID_CARD_LIST_DIRECTORY_API);
			Java.IO.File listFile = new Java.IO.File(listLocation);
			// Delete runs synchronously; its bool result, which is false when no file exists, is
			// discarded.
			await System.Threading.Tasks.Task.FromResult(listFile.Delete());
		}

		public static async System.Threading.Tasks.Task<List<IdCard>> GetIdCardListFromMemory(Context context)
		{
			List<IdCard> idCardList;
			string listLocation = Path.Combine(GetDirectoryForIdCards(context).Path, ID_CARD_LIST_DIRECTORY_MEMORY);
			Java.IO.File listFile = new Java.IO.File(listLocation);
			if (listFile.Exists())
			{
				var reader = new StreamReader(listLocation);
				string idCardListString = reader.ReadToEnd();
				idCardList = JsonConvert.DeserializeObject<List<IdCard>>(idCardListString);
				reader.Close();
			}
			else
			{
				idCardList = new List<IdCard>();
			}
			return await System.Threading.Tasks.Task.FromResult(idCardList);
		}

		public static async System.Threading.Tasks.Task DeleteAllSavedIdCardsInMemory(Context context)
		{
			string listLocation = Path.Combine(GetDirectoryForIdCards(context).Path, ID_CARD_LIST_DIRECTORY_MEMORY);
			Java.IO.File listFile = new Java.IO.File(listLocation);
			await System.Threading.Tasks.Task.FromResult(listFile.Delete());
		}

		public static async System.Threading.Tasks.Task SaveIdCardListInMemory(Context context, List<IdCard> idCardList)
		{
			string idCardListString = JsonConvert.SerializeObject(idCardList);
			Java.IO.File directory = GetDirectoryForIdCards(context);
			string listLocation = Path.Combine(directory.Path, ID_CARD_LIST_DIRECTORY_MEMORY);
			await System.Threading.Tasks.Task.Run(() =>
			{
				var writer = new StreamWriter(listLocation);
				writer.Write(idCardListString);
				writer.Close();
			});
		}

		/// <summary>
		/// Stamps the card with the current local time before appending it;
		/// DeleteIdCardFromIdCardListInMemory later matches on that timestamp.
		/// </summary>
		public static async System.Threading.Tasks.Task AddIdCardToIdCardListInMemory(Context context, IdCard idcard)
		{
			idcard.CreateDate = DateTime.Now;
			var idCardList = await GetIdCardListFromMemory(context);
			idCardList.Add(idcard);
			await SaveIdCardListInMemory(context, idCardList);
		}

		public static async System.Threading.Tasks.Task DeleteIdCardFromIdCardListInMemory(Context context, IdCard idcard)
		{
			var idCardList = await GetIdCardListFromMemory(context);
			// Removes every entry whose CreateDate equals the given card's. The i-- steps back
			// after a removal so the element that shifted into slot i is also checked: with
			// matches at 1 and 2, removing 1 moves the second into slot 1, and i-- followed by i++
			// revisits slot 1.
			for(int i = 0; i < idCardList.Count; i++)
			{
				if(idCardList[i].CreateDate == idcard.CreateDate)
				{
					idCardList.Remove(idCardList[i]);
					i--;
				}
			}
			// Saves even when nothing matched, which rewrites the file with the same contents.
			await SaveIdCardListInMemory(context, idCardList);
		}
	}
}
