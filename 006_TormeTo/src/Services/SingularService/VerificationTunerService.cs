/*
 * Handles verification tuners in the local store and also fetches a list of support people from a
 * remote HTTP API. Local writes commit through unitOfWork.BulkCommit, and the methods that return
 * a long give back model.ID after the commit. GetOdooVerificationTuners calls the remote endpoint
 * synchronously and returns its entries with trimmed names, sorted by name.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Web;
using TormeTo.Repositories;
using TormeTo.App_Code.FootfallCounterSupportTicketing.App_Code;

namespace TormeTo.Services.SingularService
{
    public class VerificationTunerService: IVerificationTunerService
    {
        private readonly IVerificationTunerRepository verificationTunerRepository;
        private readonly IUnitOfWork unitOfWork;


        public VerificationTunerService(IVerificationTunerRepository verificationTunerRepository, IUnitOfWork unitOfWork)
        {
            this.verificationTunerRepository = verificationTunerRepository;
            this.unitOfWork = unitOfWork;
        }


        public VerificationTuner GetVerificationTuner(Expression<Func<VerificationTuner, bool>> where)
        {
            return verificationTunerRepository.Get(where);
        }
        public VerificationTuner GetVerificationTuner(long id)
        {
            return verificationTunerRepository.GetById(id);
        }
        public IEnumerable<VerificationTuner> GetAllVerificationTuners()
        {
            return verificationTunerRepository.GetAll();
        }
        /// <summary>
        /// Returns the tuners whose ID appears in ids as a list; an empty ids list gives an empty
        /// result.
        /// </summary>
        public List<VerificationTuner> GetVerificationTuners(List<long> ids)
        {
            return verificationTunerRepository.GetMany(b => ids.Contains(b.ID)).ToList();
        }
        public IEnumerable<VerificationTuner> GetVerificationTuners(Expression<Func<VerificationTuner, bool>> where)
        {
            return verificationTunerRepository.GetMany(where);
        }

        /// <summary>
        /// Sends one GET with a JSON Accept header and waits on both the response and the body
        /// read. On success each entry's Name is trimmed. On a non-success status the numeric code
        /// and reason phrase are written to the console and an empty list is returned.
        /// </summary>
        public List<RootObject2> GetOdooVerificationTuners()
        {
            string link = "http://support-api.example:51999/api/odoo/GetSupportPersonInfo";
            // The relative request URI is only a query string, so it resolves against BaseAddress
            // and is sent with that address's path.
            string url = "?categ_id=2&flagForDataBinding=false";

            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(link);
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

            List<RootObject2> project = new List<RootObject2>();
            HttpResponseMessage response = client.GetAsync(url).Result;
            if (response.IsSuccessStatusCode)
            {
                project = response.Content.ReadAsAsync<List<RootObject2>>().Result;
                foreach(RootObject2 temp in project)
                {
                    // Trimming happens before the sort below, so leading spaces do not change the
                    // name order.
                    temp.Name = temp.Name.Trim();
                }
            }
            else
            {
                Console.WriteLine("{0} ({1})", (int)response.StatusCode, response.ReasonPhrase);
            }

            // Sorts by the trimmed Name using the default string comparer; after a failed call the
            // list is empty, so the result is empty too.
            List<RootObject2> odooVerificationTuners = project.OrderBy(o => o.Name).ToList();
            return odooVerificationTuners;
        }

        public void CreateVerificationTuner(VerificationTuner model)
        {
            verificationTunerRepository.Add(model);
            SaveVerificationTuner();
        }
        public void CreateVerificationTunerList(List<VerificationTuner> model)
        {
            verificationTunerRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }
        public long CreateNewVerificationTuner(VerificationTuner model)
        {
            verificationTunerRepository.Add(model);
            SaveVerificationTuner();
            return model.ID;
        }
        public void UpdateVerificationTuner(VerificationTuner model)
        {
            verificationTunerRepository.Update(model);
            SaveVerificationTuner();
        }
        public void UpdateVerificationTunerList(List<VerificationTuner> model)
        {
            verificationTunerRepository.BulkUpdate(model);
            SaveVerificationTuner();
        }
        public long UpdateSite(VerificationTuner model)
        {
            verificationTunerRepository.Update(model);
            SaveVerificationTuner();
            return model.ID;
        }
        public void DeleteVerificationTuner(VerificationTuner model)
        {
            verificationTunerRepository.Delete(model);
            SaveVerificationTuner();
        }
        /// <summary>
        /// Uses BulkCommit, so single writes and list writes in this service share one commit path.
        /// </summary>
        public void SaveVerificationTuner()
        {
            unitOfWork.BulkCommit();
        }
        public IEnumerable<VerificationTuner> GetAllVerificationTunersByCompanyId(Expression<Func<VerificationTuner, bool>> where)
        {
            return verificationTunerRepository.GetMany(where);
        }
    }
}
