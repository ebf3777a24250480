using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Xml;
using Alnotor.Warehouse;
using Microsoft.Win32;
using System.Text;

#if COMPACT_FRAMEWORK
using MrgControls;
#endif

namespace Alnotor.Licensing
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class LicenseManager
	{
		static readonly string publicKey = "<KeyInfo>\r\n" +
			"\t\t\t\t<KeyValue xmlns=\"http://www.w3.org/2000/09/xmldsig#\">\r\n" +
			"\t\t\t\t\t<RSAKeyValue>\r\n" +
			"\t\t\t\t\t\t<Modulus>xu/PeAH8TCctC1El2xg5WZ/fApSJiyDFe88oCEUUY1QITm8H9xJ3gPFaF+xljzKch/SZVnKrW62Er9P7DPQObUvAOf/BkE2gR25C4YoyW7j9WNxWw1jH9Vf+xkiXRMlty2SlD1TWXI7nlxzgJ0+p6S2KVtFJvMaslyzs2YOoziU=</Modulus>\r\n" +
			"\t\t\t\t\t\t<Exponent>AQAB</Exponent>\r\n" +
			"\t\t\t\t\t</RSAKeyValue>\r\n" +
			"\t\t\t\t</KeyValue>\r\n" +
			"\t\t\t</KeyInfo>";

		static string[] blockedTerminals = {
			"00479000D17608010431-B1011B491E4A"
			};



		public static bool VerifyLicense(string licenseFilePath)
		{
			XmlDocument xmlLicense = new XmlDocument();
			xmlLicense.XmlResolver = null;
			xmlLicense.Load(licenseFilePath);
			return VerifyLicense(xmlLicense);
		}

		public static bool VerifyLicense(XmlDocument xmlLicense)
		{
			XmlElement licenseInfo = xmlLicense.DocumentElement["Object"];
			if (licenseInfo == null || licenseInfo.Attributes["Id"] == null || licenseInfo.Attributes["Id"].Value != "License")
				return false;

			SignedXml signedXml = new SignedXml();

			signedXml.LoadXml(xmlLicense.DocumentElement);

			bool licenseReferenced = false;
			foreach (Reference reference in signedXml.SignedInfo.References)
			{
				if (reference.Uri == "#License")
				{
					licenseReferenced = true;
					break;
				}
			}
			if (!licenseReferenced)
				return false;

			if (!object.ReferenceEquals(signedXml.GetIdElement(xmlLicense, "License"), licenseInfo))
				return false;

			XmlDocument pkey = new XmlDocument();
			
			pkey.LoadXml(publicKey);
			RSACryptoServiceProvider Rsa = new RSACryptoServiceProvider(new CspParameters { Flags = CspProviderFlags.UseMachineKeyStore });
	
			Rsa.FromXmlString(publicKey);

			return signedXml.CheckSignature(Rsa);
		}


		static readonly byte[] rndlKey = new byte[32];
		static readonly byte[] rndlVector = new byte[16];

		static byte[] encryptStringToBytes_AES(string plainText, byte[] Key, byte[] IV)
		{
			// Check arguments.
			if (plainText == null || plainText.Length <= 0)
				throw new ArgumentNullException("plainText");
			if (Key == null || Key.Length <= 0)
				throw new ArgumentNullException("Key");
			if (IV == null || IV.Length <= 0)
				throw new ArgumentNullException("Key");


			// Declare the stream used to encrypt to an in memory  
			// array of bytes.

			// Declare the RijndaelManaged object  
			// used to encrypt the data.
			RijndaelManaged RijndaelAlg = null;
			byte[] cipherText;
			// Declare the streams used  
			// to encrypt to an in memory  
			// array of bytes.
			MemoryStream msEncrypt = null;
			CryptoStream csEncrypt = null;
			StreamWriter swEncrypt = null;
			try
			{
				// Create a RijndaelManaged object  
				// with the specified key and IV.
				RijndaelAlg = new RijndaelManaged();
				RijndaelAlg.Key = Key;
				RijndaelAlg.IV = IV;

				// Create an encryptor to perform the stream transform.
				ICryptoTransform encryptor = RijndaelAlg.CreateEncryptor(RijndaelAlg.Key, RijndaelAlg.IV);

				// Create the streams used for encryption. 
				msEncrypt = new MemoryStream();
				csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
				swEncrypt = new StreamWriter(csEncrypt);

				//Write all data to the stream.
				swEncrypt.Write(plainText);
			}
			finally
			{
				// Clean things up.
				// Close the streams.
				if (swEncrypt != null)
					swEncrypt.Close();
				if (csEncrypt != null)
					csEncrypt.Close();
				if (msEncrypt != null)
					msEncrypt.Close();

				// Clear the RijndaelManaged object.
				if (RijndaelAlg != null)
					RijndaelAlg.Clear();
			}

			// Return the encrypted bytes from the memory stream.
			cipherText = msEncrypt.ToArray();
			return cipherText;

		}

		static string decryptStringFromBytes_AES(byte[] cipherText, byte[] Key, byte[] IV)
		{
			// Check arguments.
			if (cipherText == null || cipherText.Length <= 0)
				throw new ArgumentNullException("cipherText");
			if (Key == null || Key.Length <= 0)
				throw new ArgumentNullException("Key");
			if (IV == null || IV.Length <= 0)
				throw new ArgumentNullException("Key");

			// Declare the streams used  
			// to decrypt to an in memory  
			// array of bytes.
			MemoryStream msDecrypt = null;
			CryptoStream csDecrypt = null;
			StreamReader srDecrypt = null;

			// Declare the RijndaelManaged object  
			// used to decrypt the data.
			RijndaelManaged RijndaelAlg = null;

			// Declare the string used to hold  
			// the decrypted text.
			string plaintext = null;

			try
			{
				// Create a RijndaelManaged object  
				// with the specified key and IV.
				RijndaelAlg = new RijndaelManaged();
				RijndaelAlg.Key = Key;
				RijndaelAlg.IV = IV;

				// Create a decrytor to perform the stream transform.
				ICryptoTransform decryptor = RijndaelAlg.CreateDecryptor(RijndaelAlg.Key, RijndaelAlg.IV);

				// Create the streams used for decryption.
				msDecrypt = new MemoryStream(cipherText);
				csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
				srDecrypt = new StreamReader(csDecrypt);

				// Read the decrypted bytes from the decrypting stream  
				// and place them in a string.
				plaintext = srDecrypt.ReadToEnd();
			}
			finally
			{
				// Clean things up.
				// Close the streams.
				if (srDecrypt != null)
					srDecrypt.Close();
				if (csDecrypt != null)
					csDecrypt.Close();
				if (msDecrypt != null)
					msDecrypt.Close();

				// Clear the RijndaelManaged object.
				if (RijndaelAlg != null)
					RijndaelAlg.Clear();
			}

			return plaintext;

		}

		public static void WriteEncryptedInfo(string regKeyName, string regValueName, string value)
		{
			RijndaelManaged rg = new RijndaelManaged();
			byte[] bytes = encryptStringToBytes_AES(value, rndlKey, rndlVector);
			Registry.SetValue(regKeyName, regValueName, bytes, RegistryValueKind.Binary);
		}

		public static string ReadEncryptedInfo(string regKeyName, string regValueName)
		{
			byte[] cryptBytes = Registry.GetValue(regKeyName, regValueName, null) as byte[];
			if(cryptBytes == null)
				return null;

			string licenseKey = decryptStringFromBytes_AES(cryptBytes, rndlKey, rndlVector);
			return licenseKey;
		}

		public static bool MainLicenseExists()
		{
			string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			string[] files = Directory.GetFiles(path, "lic*.xml");

			if (files.Length <= 0)
				return false;
			else
				return true;
		}

		public static LicensingInfo GetMainLicenseInfoForOldPlatform()
		{
			string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			string[] files = Directory.GetFiles(path, "lic*.xml");

			DateTime maxLastModified = DateTime.MinValue;
			string fileMaxFileWriteTime = "";
			foreach (string file in files)
			{
				FileInfo fileInf = new FileInfo(file);
				if (fileInf.LastWriteTime > maxLastModified)
				{
					maxLastModified = fileInf.LastWriteTime;
					fileMaxFileWriteTime = file;
				}
			}

			return GetLicensingInfo(fileMaxFileWriteTime);
		}

		static Dictionary<string, LicensingInfo> currentLicInfos = new Dictionary<string, LicensingInfo>();
		public static LicensingInfo GetLicensingInfo(string licFilePath)
		{
			LicensingInfo licInfo = null;
			if (currentLicInfos.ContainsKey(licFilePath))
			{
				licInfo = currentLicInfos[licFilePath];
				//определяем изменился ли файл лицензии, если да, то ищем инфо из нового файла
				FileInfo info = new FileInfo(licFilePath);
				if (licInfo.FileTime != info.LastWriteTime)
					licInfo = null;
			}
			if (licInfo == null)
			{
				try
				{
					if (!VerifyLicense(licFilePath))
						throw new CryptographicException("Лицензия не подтверждена! Возможно файл подвергся ручной правке или был поврежден при пересылке.");

					XmlDocument xmlLicense = new XmlDocument();
					xmlLicense.XmlResolver = null;
					xmlLicense.Load(licFilePath);

					licInfo = ParseLicenseXml(xmlLicense, licFilePath);
					currentLicInfos[licFilePath] = licInfo;
				}
				catch (Exception exc)
				{
					throw new LicensingException(string.Format("Не удалось загрузить файл лицензии '{0}'.", licFilePath), exc);
				}
			}
			return licInfo;
		}

		public static LicensingInfo GetLicensingInfo(XmlDocument licenseDoc)
		{
			if (!VerifyLicense(licenseDoc))
				throw new CryptographicException("Лицензия не подтверждена.");

			LicensingInfo licInfo = ParseLicenseXml(licenseDoc);
			return licInfo;
		}

		static string GetLicElmntValue(XmlElement elmnt)
		{return elmnt.Attributes["Value"].Value;}

		static LicensingInfo ParseLicenseXml(XmlDocument licenseDoc)
		{
			return ParseLicenseXml(licenseDoc, "");
		}

		static LicensingInfo ParseLicenseXml(XmlDocument licenseDoc, string filePath)
		{
			try
			{
				XmlElement rootElmnt = licenseDoc.DocumentElement["Object"]["license"];
				XmlElement appElmnt = rootElmnt["application"];
				XmlElement companyElmnt = rootElmnt["company"];
				XmlElement clientsElmnt = rootElmnt["maxClients"];
				XmlElement edateElmnt = rootElmnt["endDate"];
				XmlElement docElmnt = rootElmnt["maxDocuments"];
				XmlElement haspElmnt = rootElmnt["haspCode"];
				XmlElement devsElmnt = rootElmnt["licenseData"];

				string comp = ""; if (companyElmnt != null) comp = GetLicElmntValue(companyElmnt);
				int clietns = 0; if (clientsElmnt != null) clietns = Int32.Parse(GetLicElmntValue(clientsElmnt));
				DateTime edate = DateTime.MaxValue; if (edateElmnt != null) edate = LicensingInfo.ParseDate(GetLicElmntValue(edateElmnt));
				int document = -1; if (docElmnt != null) document = Int32.Parse(GetLicElmntValue(docElmnt));
				string haspCode = ""; if (haspElmnt != null) haspCode = GetLicElmntValue(haspElmnt);
				string app = ""; if (appElmnt != null) app = GetLicElmntValue(appElmnt);
				string devicesXml = ""; if (devsElmnt != null)devicesXml = devsElmnt.OuterXml;

				LicensingInfo li = new LicensingInfo(app, comp, clietns, edate, document, haspCode, devicesXml, filePath);
				return li;
			}
			catch (Exception exc)
			{
				throw new InvalidOperationException("Can not parse license xml.", exc);
			}
		}



		public static List<LicensingInfo> CheckLicense(string licenseFolder, string terminalId, string productName)
		{
			return CheckLicense(new string[] { licenseFolder }, terminalId, productName);
		}

		public static List<LicensingInfo> CheckLicense(string[] licenseFolders, string terminalId, string productName)
		{
			if (terminalId == null || terminalId == "")
				throw new LicensingException("Не удалось получить идентификатор терминала. Невозможно проверить лицензию.");

			foreach (string blockTerm in blockedTerminals)
			{
				if (string.Compare(blockTerm, terminalId, true) == 0)
					throw new LicensingException(string.Format("Терминал {0} внесен в список заблокированных. Вы не можете использовать данную версию программы вместе с этим терминалом.", terminalId));
			}

			if (terminalId.Trim() == "43004500480054000000-00")
				throw new LicensingException("Неуникальный код для терминалов Opticon. Обратитесь в службу поддержки Alnotor Soft.");

			bool folderExists = false;
			List<string> licenseFilesList = new List<string>();
			foreach (string licenseFolder in licenseFolders)
			{
				if (!Directory.Exists(licenseFolder))
				{
				}
				else
				{
					folderExists = true;
					string[] licFiles = Directory.GetFiles(licenseFolder, "lic*.xml");

					licenseFilesList.AddRange(licFiles);
				}
			}

			if(!folderExists)
				throw new LicensingException(string.Format("Ни одна папка лицензий не найдена по путям: '{0}'", string.Join("; ", licenseFolders)));

			string[] licenseFiles = licenseFilesList.ToArray();
			
			if (licenseFiles.Length == 0)
				throw new MissingDeviceIdException(terminalId, string.Format("Не найдено ни одного файла лицензий в папках: {0}. Терминал '{1}' работает работает в демо-режиме!", string.Join("; ", licenseFolders), terminalId));
				

			List<LicensingInfo> successLicensedTerminalsInfo = new List<LicensingInfo>();

			LicensingInfo compatibleExpiredLicInfo = null;
			LicensingInfo differentProductLicInfo = null;

			List<string> allSupportedIds = new List<string>();
			foreach (string file in licenseFiles)
			{
				LicensingInfo licInfo = null;
				try
				{
					licInfo = LicenseManager.GetLicensingInfo(file);
				}
				catch(Exception exc)
				{
#pragma warning disable 612
					Log.Write(exc);
#pragma warning restore
					continue;
				}

				DeviceLicInfo devLicInfo = licInfo.GetDeviceLicInfo(terminalId);
				List<DeviceLicInfo> suppDevices = licInfo.GetSupportedDevices();

				foreach (DeviceLicInfo info in suppDevices)
				{
					if (!allSupportedIds.Contains(info.DeviceId)) 
						allSupportedIds.Add(info.DeviceId);
				}

				if (devLicInfo == null)
					continue;

				if (!licInfo.IsCompatible(productName)) //если лицензионный файл предназначен для другого портала - переходим к слудющему лицензионному файлу
				{
					//если лицензия не совместима с приложением, то запоминаем такую лицензию, 
					//чтобы выдать сообщение 'Лицензия предназначена для другого продукта'.
					differentProductLicInfo = licInfo;
					continue;
				}

				if (devLicInfo.Banned)
				{
					throw new LicensingException(string.Format("Терминал '{0}' заблокирован для использования согласно файлу лицензии {1}.", terminalId, file));//гарантированный выход из цикла
				}

				if (licInfo.EndDate != null && licInfo.EndDate < DateTime.Now)
				{
					compatibleExpiredLicInfo = licInfo;
					continue; //переходим к следующему файлу, в котором продолжим поиск подходящей лицензии
				}

				successLicensedTerminalsInfo.Add(licInfo);
			}

			if (successLicensedTerminalsInfo.Count > 0)
				return successLicensedTerminalsInfo;


			StringBuilder addInfo = new StringBuilder();
			addInfo.AppendLine();
			addInfo.AppendLine("Папки лицензий: " + string.Join("; ", licenseFolders));
			addInfo.AppendLine("Файлы:");
			for (int n = 0; n < licenseFiles.Length; n++)
			{
				addInfo.Append(Path.GetFileName(licenseFiles[n]));
				if (n < licenseFiles.Length - 1)
					addInfo.Append("; ");
			}

			//если нашли просроченную лицензию, то сообщаем только о ней
			if (compatibleExpiredLicInfo != null)
			{
				throw new LicensingException(
					string.Format("Обнаружена просроченная лицензия {0} для терминала '{1}'! {2}",
					compatibleExpiredLicInfo.FilePath, terminalId, addInfo.ToString()));
			}

			//если нашли подходящую но несовместимую с продуктом лицензию, то сообщаем только о ней (просроченная или нет - все равно)
			if (differentProductLicInfo != null)
			{
				throw new LicensingException(
					string.Format("Лицензия предназначена для другого продукта! Требуется лицензия для '{0}', текущая лицензия предназначена для '{1}'. {2}",
					productName, differentProductLicInfo.Application, addInfo.ToString()));
			}

			if (allSupportedIds.Count > 0)
				throw new MissingDeviceIdException(terminalId, string.Format("Не найдена лицензия для терминала '{0}'! Обнаруженные лицензии: {1}. {2}", terminalId, string.Join("; ", allSupportedIds.ToArray()), addInfo.ToString()));

			throw new MissingDeviceIdException(terminalId, string.Format("Не найдена лицензия для терминала '{0}'!  Не обнаружено ни одного кода терминалов в файлах лицензий! {1}", terminalId, addInfo.ToString()));
		}


		public static string GetAdditionalInfoString(string[] licenseFolders, List<LicensingInfo> licInfos)
		{
			StringBuilder addInfo = new StringBuilder();
			addInfo.AppendLine();
			addInfo.AppendLine("Папки лицензий: " + string.Join("; ", licenseFolders));
			addInfo.AppendLine("Файлы:");
			for (int n = 0; n < licInfos.Count; n++)
			{
				addInfo.Append(Path.GetFileName(licInfos[n].FilePath));
				if (n < licInfos.Count - 1)
					addInfo.Append("; ");
			}

			return addInfo.ToString();
		}


		#region GetLicensedDevices

		public static DeviceInfoCollection GetLicensedDevices(string licenseFolder, string productName)
		{
			if (!Directory.Exists(licenseFolder))
				throw new LicensingException(string.Format("Папка лицензий не найдена по пути '{0}'.", licenseFolder));

			DeviceInfoCollection devices = new DeviceInfoCollection();
			string[] licFiles = Directory.GetFiles(licenseFolder, "lic*.xml");
			LicensingInfo licInfo = null;
			foreach (string file in licFiles)
			{
				try
				{
					try
					{
						licInfo = GetLicensingInfo(file);
					}
					catch (Exception exc)
					{
#pragma warning disable 612
						Log.Write(exc);
#pragma warning restore 612
						continue;
					}


					if (licInfo.EndDate != null && licInfo.EndDate < DateTime.Now)
						continue;

					if (string.Compare(licInfo.Application, productName, true) != 0)
						continue;

					XmlDocument devsDoc = new XmlDocument();
					try
					{
						devsDoc.LoadXml(licInfo.LicenseData);
					}
					catch (Exception)
					{
						continue;
					}
					XmlNode termsNode = devsDoc.DocumentElement.SelectSingleNode("descendant::Terminals");
					if (termsNode != null)
					{
						foreach (XmlElement node in termsNode.ChildNodes)
						{
							if (string.Compare(node.LocalName, "Terminal", true) != 0)
							{
								continue;
							}

							if (string.IsNullOrEmpty(node.InnerText.Trim()))
							{
								continue;
							}

							string id = node.InnerText.Trim();
							if (node.HasAttribute("banned") && string.Compare(node.GetAttribute("banned"), "true", true) == 0)
							{
								DeviceInfo dev = devices.FindByDeviceId(id);
								if (dev != null) devices.Remove(dev);
							}
							else
							{
								DeviceInfo item = devices.FindByDeviceId(id);
								bool newItem = false;
								if (item == null)
								{
									item = new DeviceInfo();
									item.DeviceId=id;
									newItem = true;
								}
								foreach (XmlAttribute attr in node.Attributes)
									if (!string.IsNullOrEmpty(attr.Value))
									{
										if (attr.Value.ToLower() == "true" ||
											attr.Value.ToLower() == "false")
											item.SetField(attr.Name, bool.Parse(attr.Value));
										else
											item.SetField(attr.Name, attr.Value);
									}
								if (newItem)
									devices.Add(item);
							}
						}
					}
				}
				catch (Exception exc)
				{
#pragma warning disable 612, 618
					Log.Write(string.Format("Не удалось загрузить файл лицензии {0}.", file), exc, Log.LogType.Error);
#pragma warning restore
				}
			}


			return devices;
		}

		#endregion GetLicensedDevices

		public static DeviceInfoCollection GetAllLicensingInfo(string licenseFolder, string productName)
		{
			if (!Directory.Exists(licenseFolder))
				throw new LicensingException(string.Format("Папка лицензий не найдена по пути '{0}'.", licenseFolder));

			DeviceInfoCollection devices = new DeviceInfoCollection();
			string[] licFiles = Directory.GetFiles(licenseFolder, "lic*.xml");
			LicensingInfo licInfo = null;
			foreach (string file in licFiles)
			{
				try
				{
					try
					{
						licInfo = GetLicensingInfo(file);
					}
					catch (Exception exc)
					{
#pragma warning disable 612
						Log.Write(exc);
#pragma warning restore 612
						continue;
					}

					bool expired = false;
					if (licInfo.EndDate != null && licInfo.EndDate < DateTime.Now)
						expired = true;

					bool diffProduct = false;
					if (string.Compare(licInfo.Application, productName, true) != 0)
						diffProduct = true;

					XmlDocument devsDoc = new XmlDocument();
					try
					{
						devsDoc.LoadXml(licInfo.LicenseData);
					}
					catch (Exception)
					{
						continue;
					}
					XmlNode termsNode = devsDoc.DocumentElement.SelectSingleNode("descendant::Terminals");
					if (termsNode != null)
					{
						foreach (XmlElement node in termsNode.ChildNodes)
						{
							if (string.Compare(node.LocalName, "Terminal", true) != 0)
							{
								continue;
							}

							if (string.IsNullOrEmpty(node.InnerText.Trim()))
							{
								continue;
							}

							string id = node.InnerText.Trim();
							if (node.HasAttribute("banned") && string.Compare(node.GetAttribute("banned"), "true", true) == 0)
							{
								DeviceInfo item = devices.FindByDeviceId(id);
								if (item == null)
								{
									item = new DeviceInfo();
									item.DeviceId = id;
									item.DeviceName = "";
									devices.Add(item);
								}
								item.SetField("file", file);
								item.SetField("status", "err_ban");
								item.SetField("info", "Терминал с данным ид. заблокирован!");
							}
							else
							{
								bool newrecord = true;
								DeviceInfo item = devices.FindByDeviceId(id);
								bool newItem = false;
								if (item == null)
								{
									item = new DeviceInfo();
									item.DeviceId = id;
									newItem = true;
								}
								else
								{
									string stat = item.GetField("status")==null?"":item.GetField("status") as string;
									if (stat == "ok")
										newrecord = false;
									else
									{
										if (stat.StartsWith("err") && stat != "err_ban")
										{
											item.SetField("err", "");
											item.SetField("info", "");
										}
									}
								}
								foreach (XmlAttribute attr in node.Attributes)
									if (!string.IsNullOrEmpty(attr.Value))
									{
										if (attr.Value.ToLower() == "true" ||
											attr.Value.ToLower() == "false")
											item.SetField(attr.Name, bool.Parse(attr.Value));
										else
											item.SetField(attr.Name, attr.Value);
									}
								if (newrecord)
								{
									if (expired && diffProduct)
									{
										item.SetField("status", "err");
										item.SetField("info", string.Format("Для временной лицензии превышен срок действия! Лицензия предназначена для другого продукта! Требуется лицензия для '{0}', текущая лицензия предназначена для '{1}'",
											productName, licInfo.Application));
									}
									else if (expired)
									{
										item.SetField("status", "err");
										item.SetField("info", "Для временной лицензии превышен срок действия!");
									}
									else if (diffProduct)
									{
										item.SetField("status", "err");
										item.SetField("info", string.Format("Лицензия предназначена для другого продукта! Требуется лицензия для '{0}', текущая лицензия предназначена для '{1}'",
											productName, licInfo.Application));
									}
									else
										item.SetField("status", "ok");
									item.SetField("file", file);
								}
								if (newItem)
									devices.Add(item);
							}
						}
					}
				}
				catch (Exception exc)
				{
#pragma warning disable 612, 618
					Log.Write(string.Format("Не удалось загрузить файл лицензии {0}.", file), exc, Log.LogType.Error);
#pragma warning restore
				}
			}

			return devices;
		}



		public static LicensingInfo CheckCommonLicense(string[] licenseFolders, string productNames)
		{
			bool folderExists = false;
			List<string> licenseFilesList = new List<string>();
			foreach (string licenseFolder in licenseFolders)
			{
				if (!Directory.Exists(licenseFolder))
				{
				}
				else
				{
					folderExists = true;
					string[] licFiles = Directory.GetFiles(licenseFolder, "lic*.xml");

					licenseFilesList.AddRange(licFiles);
				}
			}

			if (!folderExists)
				throw new LicensingException(string.Format("Ни одна папка лицензий не найдена по путям: '{0}'", string.Join("; ", licenseFolders)));

			string[] licenseFiles = licenseFilesList.ToArray();

			if (licenseFiles.Length == 0)
				throw new LicensingException(string.Format("Не найдено ни одного файла лицензий в папках: {0}.", string.Join("; ", licenseFolders)));

			LicensingInfo compatExpiredLic = null;

			foreach (string file in licenseFiles)
			{
				LicensingInfo licInfo = null;
				try
				{
					licInfo = LicenseManager.GetLicensingInfo(file);
				}
				catch (Exception exc)
				{
#pragma warning disable 612
					Log.Write(exc);
#pragma warning restore
					continue;
				}

				if (!licInfo.IsCompatible(productNames)) //если лицензионный файл предназначен для другого портала - переходим к слудющему лицензионному файлу
					continue;

				if (!licInfo.Expired)
					return licInfo;
				compatExpiredLic = licInfo;
			}

			StringBuilder addInfo = new StringBuilder();
			addInfo.AppendLine();
			addInfo.AppendLine("Папки лицензий: " + string.Join("; ", licenseFolders));
			addInfo.AppendLine("Файлы:");
			for (int n = 0; n < licenseFiles.Length; n++)
			{
				addInfo.Append(Path.GetFileName(licenseFiles[n]));
				if (n < licenseFiles.Length - 1)
					addInfo.Append("; ");
			}

			if(compatExpiredLic!=null)
				throw new LicensingException(
					string.Format("Обнаружена просроченная лицензия {0} для продукта '{1}'! {2}",
					compatExpiredLic.FilePath, compatExpiredLic.Application, addInfo.ToString()));


			throw new LicensingException(
				string.Format("Подходящая лицензия не найдена. {0}",
				addInfo.ToString()));

		}



	}

	public class LicensingException : Exception
	{
		public LicensingException(string message)
			: base(message) { }
		public LicensingException(string message, Exception exc)
			: base(message, exc) { }
	}

	public class MissingDeviceIdException : LicensingException
	{
		public MissingDeviceIdException(string terminalId, string message)
			: base(message)
		{
			this.terminalId = terminalId;
		}
		string terminalId;
		public string TerminalId
		{
			get
			{
				return terminalId;
			}
		}
	}
}
