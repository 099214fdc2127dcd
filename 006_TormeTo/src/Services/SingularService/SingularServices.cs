/*
 * Wraps per-entity repositories in thin service classes for notification gateway thresholds,
 * notification types, Jetson queue counts, system settings and VCount credentials. Each service
 * gets a repository and a unit of work through its constructor. Queries pass a caller-supplied
 * expression straight to the repository. Write methods stage the change on the repository and
 * commit through the unit of work in the same call. SystemSettingsService also reads named
 * settings rows and deserializes their stored text into typed configuration objects, and for some
 * settings it writes a default row the first time it is read. Most of its readers fall back to
 * built-in defaults when a row is missing or reading fails.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Exposes queries only; SaveNotificationGatewayThreshold commits whatever the unit of work has
    /// pending, since no method in this class stages a change itself.
    /// </summary>
    public class NotificationGatewayThresholdService : INotificationGatewayThresholdService
    {
        private readonly INotificationGatewayThresholdRepository NotificationGatewayThresholdRepository;
        private readonly IUnitOfWork unitOfWork;

        public NotificationGatewayThresholdService(INotificationGatewayThresholdRepository NotificationGatewayThresholdRepository, IUnitOfWork unitOfWork)
        {
            this.NotificationGatewayThresholdRepository = NotificationGatewayThresholdRepository;
            this.unitOfWork = unitOfWork;
        }

        public NotificationGatewayThreshold GetNotificationGatewayThreshold(System.Linq.Expressions.Expression<Func<NotificationGatewayThreshold, bool>> where)
        {
            return NotificationGatewayThresholdRepository.Get(where);
        }
        public List<NotificationGatewayThreshold> GetMultipleNotificationGatewayThreshold(System.Linq.Expressions.Expression<Func<NotificationGatewayThreshold, bool>> where)
        {
            // ToList runs the query now, so the caller gets a materialized list rather than a
            // deferred query.
            return NotificationGatewayThresholdRepository.GetMany(where).ToList();
        }
        public void SaveNotificationGatewayThreshold()
        {
            unitOfWork.Commit();
        }
    }
    /// <summary>
    /// Every write method stages its change and commits in the same call, so each call is its own
    /// save. Nothing in this class groups several writes under one commit.
    /// </summary>
    public class NotificationTypeService : INotificationTypeService
    {
        private readonly INotificationTypeRepository notificationTypeRepository;
        private readonly IUnitOfWork unitOfWork;

        public NotificationTypeService(INotificationTypeRepository notificationTypeRepository, IUnitOfWork unitOfWork)
        {
            this.notificationTypeRepository = notificationTypeRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<NotificationType> GetMany(System.Linq.Expressions.Expression<Func<NotificationType, bool>> where)
        {
            // Unlike the list queries elsewhere in this document, the repository result is
            // returned without ToList, so enumeration is left to the caller.
            var model = notificationTypeRepository.GetMany(where);
            return model;
        }

        public void CreateType(NotificationType notificationTypes)
        {
            notificationTypeRepository.Add(notificationTypes);
            unitOfWork.Commit();
        }
        public void UpdateTypes(List<NotificationType> notificationTypes)
        {
            // The whole list goes to the repository's bulk path and is committed once, rather than
            // once per item as calling UpdateType in a loop would do.
            notificationTypeRepository.BulkUpdate(notificationTypes);
            unitOfWork.Commit();
        }
        public void UpdateType(NotificationType notificationType)
        {
            notificationTypeRepository.Update(notificationType);
            unitOfWork.Commit();
        }
        public void DeleteTypes(List<NotificationType> notificationTypes)
        {
            notificationTypeRepository.BulkDelete(notificationTypes);
            unitOfWork.Commit();
        }
        public void DeleteType(NotificationType notificationType)
        {
            notificationTypeRepository.Delete(notificationType);
            unitOfWork.Commit();
        }

        public NotificationType GetNotificationType(long id)
        {
            var model = notificationTypeRepository.GetById(id);
            return model;
        }
        public NotificationType GetNotificationTypebyNotificationID(long id)
        {
            // Matches on NotificationTriggersId, not on the type's own key as GetNotificationType
            // does. It returns the single result of Get, while
            // GetNotificationTypesbyNotificationID below returns every type with that trigger id.
            var model = notificationTypeRepository.Get(w=> w.NotificationTriggersId == id);
            return model;
        }
        public List<NotificationType> GetNotificationTypesbyNotificationID(long id)
        {
            var model = notificationTypeRepository.GetMany(w => w.NotificationTriggersId == id).ToList();
            return model;
        }
        
    }
    /// <summary>
    /// Every write goes through SaveJetsonQueueCounting, so changing how the commit happens there
    /// changes it for all four write methods.
    /// </summary>
    public class JetsonQueueCountingService : IJetsonQueueCountingService
    {
        private readonly IJetsonQueueCountingRepository jetsonQueueCountingRepository;
        private readonly IUnitOfWork unitOfWork;

        public JetsonQueueCountingService(IJetsonQueueCountingRepository jetsonQueueCountingRepository, IUnitOfWork unitOfWork)
        {
            this.jetsonQueueCountingRepository = jetsonQueueCountingRepository;
            this.unitOfWork = unitOfWork;
        }

        public JetsonQueueCounting GetJetsonQueueCounting(System.Linq.Expressions.Expression<Func<JetsonQueueCounting, bool>> where)
        {
            return jetsonQueueCountingRepository.Get(where);
        }
        /// <summary>
        /// The new row is added and committed before this returns, so the caller cannot roll it
        /// back as part of a later batch.
        /// </summary>
        public void CreateJetsonQueueCounting(JetsonQueueCounting model)
        {
            jetsonQueueCountingRepository.Add(model);
            SaveJetsonQueueCounting();
        }
        public void UpdateJetsonQueueCounting(JetsonQueueCounting model)
        {
            jetsonQueueCountingRepository.Update(model);
            SaveJetsonQueueCounting();
        }
        public void UpdateJetsonQueueCountingList(List<JetsonQueueCounting> model)
        {
            jetsonQueueCountingRepository.BulkUpdate(model);
            SaveJetsonQueueCounting();
        }
        public void CreateJetsonQueueCountingList(List<JetsonQueueCounting> model)
        {
            // The whole list goes to one BulkInsert call, followed by a single commit.
            jetsonQueueCountingRepository.BulkInsert(model);
            SaveJetsonQueueCounting();
        }
        public IEnumerable<JetsonQueueCounting> GetMany(System.Linq.Expressions.Expression<Func<JetsonQueueCounting, bool>> where)
        {
            // Materialized with ToList even though the return type is IEnumerable, so the query
            // has already run when this returns.
            return jetsonQueueCountingRepository.GetMany(where).ToList();
        }
        public void SaveJetsonQueueCounting()
        {
            unitOfWork.Commit();
        }
    }

    public class SystemSettingsService : ISystemSettingsService
    {
        private readonly ISystemSettingsRepository systemSettingsRepository;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// These are the SettingName keys used to find rows; each lookup below matches a row only
        /// by exact equality against one of these strings.
        /// </summary>
        public readonly string SMTP_SETTING_NAME = "SMTP_Config";
        public readonly string COMPANY_REGISTRATION = "Enable_Company_Registration";
        public readonly string SERVER_DOMAIN_LIST = "Server_Domain_List";
        public readonly string DATA_MANAGER_API_SERVER = "Data_Manager_API_Server";
        public readonly string DATA_TRANSMISSION_RESTRICTION = "Data_Transmission_Restriction";
        public SystemSettingsService(ISystemSettingsRepository systemSettingsRepository, IUnitOfWork unitOfWork)
        {
            this.systemSettingsRepository = systemSettingsRepository;
            this.unitOfWork = unitOfWork;
        }
        public SystemSettings GetSystemSetting(System.Linq.Expressions.Expression<Func<SystemSettings, bool>> where)
        {
            return systemSettingsRepository.Get(where);
        }
        public IEnumerable<SystemSettings> GetAllSystemSettings()
        {
            return systemSettingsRepository.GetAll();
        }
        public IEnumerable<SystemSettings> GetSystemSettings(System.Linq.Expressions.Expression<Func<SystemSettings, bool>> where)
        {
            return systemSettingsRepository.GetMany(where);
        }
        public string CreateSystemSetting(SystemSettings model)
        {
            systemSettingsRepository.Add(model);
            SaveSystemSettings();
            return "";
        }
        public void UpdateSystemSetting(SystemSettings model)
        {
            systemSettingsRepository.Update(model);
            SaveSystemSettings();
        }
        public void DeleteSystemSetting(SystemSettings model)
        {
            systemSettingsRepository.Delete(model);
            SaveSystemSettings();
        }
        public void SaveSystemSettings()
        {
            // Uses BulkCommit rather than the Commit that the other services call, so every
            // create, update and delete in this class persists through that path.
            unitOfWork.BulkCommit();
        }
        public EmailServerSetting getSMTPSetting()
        {
            // These are the defaults returned when no SMTP row exists or loading it throws: SMTP
            // off, port 25, no authentication and no SSL.
            EmailServerSetting smtp = new EmailServerSetting();
            smtp.SMTPUse = false;
            smtp.SMTPServer = "";
            smtp.SMTPPort = 25;
            smtp.SMTPRequiredAuthentication = false;
            smtp.SMTPUsername = "";
            smtp.SMTPPassword = "";
            smtp.SMTPFrom = "";
            smtp.SMTPUseSSL = Enums.SSLType.None;
            // A failed lookup or Deserialize is swallowed without logging. Because smtp is
            // reassigned only after Deserialize returns, the defaults above survive any failure.
            try
            {
                SystemSettings singularProfileSettings = GetSystemSetting(w => w.SettingName == SMTP_SETTING_NAME);
                if (!singularProfileSettings.IsNull())
                {
                    // The deserialized object replaces the defaults as a whole; its values are not
                    // merged with the ones set above.
                    smtp = singularProfileSettings.SettingValue.Deserialize<EmailServerSetting>();
                }
            }
            catch (Exception)
            {

            }
            return smtp;
        }

        /// <summary>
        /// Returns the raw stored text, not a parsed bool. A row holding "true" yields "true",
        /// while a missing row or any exception yields "false".
        /// </summary>
        public string getCRValue()
        {
            string isCREnabled;
            try
            {
                SystemSettings singularProfileSettings = GetSystemSetting(w => w.SettingName == COMPANY_REGISTRATION);
                if(singularProfileSettings != null)
                {
                    isCREnabled = singularProfileSettings.SettingValue;
                }
                else
                {
                    isCREnabled = "false"; 
                }
            }
            catch (Exception)
            {
                isCREnabled = "false";
            }
            return isCREnabled;
        }
        public string GetSettingValue(string Key)
        {
            // There is no try/catch here, so repository exceptions reach the caller. A missing row
            // gives null through the null-conditional access.
            var settingValue = GetSystemSetting(w => w.SettingName == Key);
            return settingValue?.SettingValue;
        }
        public List<string> getServerDomainValue()
        {
            List<string> serverDomainList = new List<string>();
            try
            {
                SystemSettings singularProfileSettings = GetSystemSetting(w => w.SettingName == SERVER_DOMAIN_LIST);
                if (!singularProfileSettings.IsNull())
                {
                    // The value is pipe-separated: "a.com|b.com" becomes ["a.com", "b.com"].
                    // Entries are not trimmed or deduplicated. A null SettingValue throws here;
                    // the exception is logged and the empty list is returned.
                    serverDomainList = singularProfileSettings.SettingValue.Split('|').ToList();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex);
            }
            return serverDomainList;
        }
        public GetFileServerResponse GetFileServerResponse()
        {
            GetFileServerResponse response = new GetFileServerResponse();

            // These disabled, empty values are both the fallback response and what gets stored
            // when no FileServer row exists yet.
            response.fileServerAddress = new FileServerAddress();
            response.fileServerAddress.IsEnabled = false;
            response.fileServerAddress.URL = "";
            response.fileServerAddress.FileServerPort = "";
            response.fileServerAddress.RCCPPort = "";
            response.fileServerAddress.FileServerProjectRoot = "";

            string fileServerSettingName = "FileServer";
            try
            {
                var fileServerConfiguration = systemSettingsRepository.Get(w => w.SettingName == fileServerSettingName);

                // The first read creates the row from the defaults above, so later reads take the
                // else branch and deserialize the stored values.
                if (fileServerConfiguration.IsNull())
                {
                    var systemSettings = new SystemSettings
                    {
                        SettingName = fileServerSettingName,
                        SettingValue = Utility.ConvertModelToString(response.fileServerAddress),
                    };
                    // CreateSystemSetting commits immediately through SaveSystemSettings, so
                    // merely reading this setting can write to the database.
                    CreateSystemSetting(systemSettings);
                }
                else
                {
                    response.fileServerAddress = fileServerConfiguration.SettingValue.Deserialize<FileServerAddress>();
                }
            }
            catch(Exception ex)
            {
                // Only the failure path sets isSuccessful here. On success it keeps whatever value
                // the response type starts with.
                response.isSuccessful = false;
                Utility.WriteExceptionLog(ex);
            }
            return response;
        }
        public DataTransmissionRestrictionResponse GetDataTransmissionRestrictionResponse()
        {
            DataTransmissionRestrictionResponse response = new DataTransmissionRestrictionResponse();

            response.dataTransmissionRestriction = new DataTransmissionRestriction();
            // The default window spans the whole day, from 00:00 to 23:59. As in
            // GetFileServerResponse, it is stored as the setting on the first read.
            response.dataTransmissionRestriction.StartTime = "00:00";
            response.dataTransmissionRestriction.EndTime = "23:59";

            try
            {
                var dataTransmissionRestriction = systemSettingsRepository.Get(w => w.SettingName == DATA_TRANSMISSION_RESTRICTION);

                if (dataTransmissionRestriction.IsNull())
                {
                    var systemSettings = new SystemSettings
                    {
                        SettingName = DATA_TRANSMISSION_RESTRICTION,
                        SettingValue = Utility.ConvertModelToString(response.dataTransmissionRestriction),
                    };
                    CreateSystemSetting(systemSettings);
                }
                else
                {
                    // The time strings are returned as deserialized; this method neither parses
                    // nor validates them.
                    response.dataTransmissionRestriction = dataTransmissionRestriction.SettingValue.Deserialize<DataTransmissionRestriction>();
                }
            }
            catch (Exception ex)
            {
                response.isSuccessful = false;
                Utility.WriteExceptionLog(ex);
            }
            return response;
        }

        public GetPulsarServerResponse GetPulsarServerResponse()
        {
            GetPulsarServerResponse response = new GetPulsarServerResponse();

            response.pulsarServerAddress = new PulsarServerAddress();
            // These are the default host and ports, stored as the PulsarServerAddress setting when
            // no row exists.
            response.pulsarServerAddress.Host = "203.0.113.10";
            response.pulsarServerAddress.Port = "80";
            response.pulsarServerAddress.PulsarSQLPort = "8081";

            string fileServerSettingName = "PulsarServerAddress";
            try
            {
                var pulsarServerConfiguration = systemSettingsRepository.Get(w => w.SettingName == fileServerSettingName);

                if (pulsarServerConfiguration.IsNull())
                {
                    var systemSettings = new SystemSettings
                    {
                        SettingName = fileServerSettingName,
                        SettingValue = Utility.ConvertModelToString(response.pulsarServerAddress),
                    };
                    CreateSystemSetting(systemSettings);
                }
                else
                {
                    response.pulsarServerAddress = pulsarServerConfiguration.SettingValue.Deserialize<PulsarServerAddress>();
                }
                // This is set after either branch, so both the create-default path and the load
                // path report success. Only an exception in the catch clears it.
                response.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                response.IsSuccessful = false;
                Utility.WriteExceptionLog(ex);
            }
            return response;
        }

        public string GetDataManagerAddress()
        {
            // This fallback address is returned when the setting is absent, holds null, or cannot
            // be read.
            string dataManagerApiServer = "https://data.vendor.example";
            try
            {
                var DataManagerAPIServerConfig = GetSystemSetting(w => w.SettingName == DATA_MANAGER_API_SERVER);
                // When no row exists, DataManagerAPIServerConfig is null and reading SettingValue
                // throws; the catch logs it and the fallback above is returned. A row whose value
                // is null keeps the fallback through ??.
                dataManagerApiServer = DataManagerAPIServerConfig.SettingValue ?? dataManagerApiServer;
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex);
            }
            return dataManagerApiServer;
        }
    }
    /// <summary>
    /// Works only on lists: each write sends the whole list to one bulk repository call and then
    /// commits once.
    /// </summary>
    public class VCountCredentialService : IVCountCredentialService
    {
        private readonly IVCountCredentialRepository vCountCredentialsRepository;
        private readonly IUnitOfWork unitOfWork;
        public IEnumerable<VCountCredential> GetMany()
        {
            // Calls the repository's parameterless GetMany and returns its result without ToList.
            return vCountCredentialsRepository.GetMany();
        }
        public VCountCredentialService(VCountCredentialRepository vCountCredentialsRepository, IUnitOfWork unitOfWork)
        {
            this.vCountCredentialsRepository = vCountCredentialsRepository;
            this.unitOfWork = unitOfWork;
        }
        public void CreateVCountCredential(List<VCountCredential> vCountCredentials)
        {
            vCountCredentialsRepository.BulkInsert(vCountCredentials);
            unitOfWork.Commit();
        }
        public void UpdateVCountCredential(List<VCountCredential> vCountCredentials)
        {
            vCountCredentialsRepository.BulkUpdate(vCountCredentials);
            unitOfWork.Commit();
        }
        public void DeleteVCountCredential(List<VCountCredential> vCountCredentials)
        {
            vCountCredentialsRepository.BulkDelete(vCountCredentials);
            unitOfWork.Commit();
        }
    }
}
