/*
 * Holds the three values (sesion, visor, texto) that POST.Send uploads as form fields. They are
 * fixed by the constructor and only read afterwards.
 */
using System;
using System.Windows.Forms;
using System.Net.Mail;

namespace Norvovex
{
    public class Envio_post
    {
        private String sesion;
        private String texto;
        private String visor;

        /// <summary>
        /// The parameter order is sesion, then visor, then texto, which is not the order of the
        /// fields.
        /// </summary>
        public Envio_post(String sesion,String visor, String texto)
        {
            this.sesion = sesion;
            this.texto = texto;
            this.visor = visor;
        }
        #region con obtener y modificar
        public String Sesion
        {
            get { return sesion; }
        }
        public String Texto
        {
            get { return texto.ToString(); }
        }
        public String Visor
        {
            get { return visor; }
        }
        #endregion
    }
}
