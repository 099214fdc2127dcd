/*
 * Builds email subjects and bodies, either from JSON template files or from strings the caller
 * supplies. The two-argument GetEmailTemplate reads the file and passes both fields through the
 * translation helper, using "#[" and "]#" markers and the given language. The other methods pass
 * both fields through the replacement helper, with the caller's dictionary and optional markers.
 * The dictionary overload first calls the file-loading overload, so translation runs before values
 * are substituted.
 */
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{

    public class EmailTemplateService
    {
        /// <summary>
        /// Computed once per instance from Utility.Root() with a backslash separator.
        /// </summary>
        private readonly string EmailTemplatePath = Utility.Root() + "EmailTemplate\\";
        public EmailTemplateViewModel GetEmailTemplate(string emailTemplateName, string language)
        {
            // The caller passes the bare name, so "Welcome" maps to the EmailTemplate folder's
            // "Welcome.json".
            string filePath = EmailTemplatePath + emailTemplateName + ".json";
            EmailTemplateViewModel result = Utility.ReadJsonFromFile<EmailTemplateViewModel>(filePath);
            // Subject and Content are translated separately with the same markers and language.
            result.Subject = Utility.TranslateStringThroughKeyInClause(result.Subject, language, "#[", "]#");
            result.Content = Utility.TranslateStringThroughKeyInClause(result.Content, language, "#[", "]#");
            return result;
        }




        public EmailTemplateViewModel GetEmailTemplate(string emailTemplateName, string language,
                                                        Dictionary<string, string> ValueOfClause, string beforeKey = null, string afterKey = null)
        {
            // Reuses the loading overload, so the dictionary values are applied to already
            // translated text.
            EmailTemplateViewModel result = GetEmailTemplate(emailTemplateName, language);
            result.Subject = Utility.ReplaceStringWithValue(result.Subject, ValueOfClause, beforeKey, afterKey);
            result.Content = Utility.ReplaceStringWithValue(result.Content, ValueOfClause, beforeKey, afterKey);
            return result;
        }


        /// <summary>
        /// No file is read and no translation runs; only replacement is applied to the given
        /// template's fields.
        /// </summary>
        public EmailTemplateViewModel ProcessEmailTemplate(EmailTemplateViewModel template,
                                                        Dictionary<string, string> ValueOfClause, string beforeKey = null, string afterKey = null)
        {
            template.Subject = Utility.ReplaceStringWithValue(template.Subject, ValueOfClause, beforeKey, afterKey);
            template.Content = Utility.ReplaceStringWithValue(template.Content, ValueOfClause, beforeKey, afterKey);
            return template;
        }


        /// <summary>
        /// Wraps the raw strings in a new view model, then applies the same replacement as
        /// ProcessEmailTemplate.
        /// </summary>
        public EmailTemplateViewModel GetEmailTemplateWithSubjectContent(string Subject, string Content,
                                                        Dictionary<string, string> ValueOfClause, string beforeKey = null, string afterKey = null)
        {
            EmailTemplateViewModel result = new EmailTemplateViewModel(Subject, Content);
            result.Subject = Utility.ReplaceStringWithValue(result.Subject, ValueOfClause, beforeKey, afterKey);
            result.Content = Utility.ReplaceStringWithValue(result.Content, ValueOfClause, beforeKey, afterKey);
            return result;
        }
    }
}
