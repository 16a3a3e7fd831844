/*
 * Turns an amount into uppercase words in Spanish (idioma 1) or English (any other value),
 * followed by the cents over 100 and a currency label. Convertir pads the integer part to fifteen
 * digits and walks it as five three-digit groups from the highest down. For each group it builds
 * the hundreds, tens and units text from local tables and hands it to Proceso, which appends the
 * scale word. SWMILL carries state between groups, so the groups must run in order.
 */
using System;

namespace VelleLio.Base.Utils
{
    public class Num2Letra
    {
        public static string Convertir(double NLNUM,  string MONEDA, int idioma = 1, string strMonedaSingular = "PESO", string strMonedaPlural = "PESOS")
        {
			int NLI= 0;

			int NLSW0=0, SWMILL=0;

			string NLCDU="", x="", KEx="",NLLET="", RUB="";
			string PARTE1="", PARTE2="";
			string CEN="", DEC="", UNI="";
			string DIGCEN="", DIGDEC="", DIGUNI="";

			bool BanTexto;

			// FIN-DECLARAR VARIABLES

			string[] CENTENA1 = new string[10];
			string[] DECENA1 = new string[10];
			// Entries 0 to 29 are whole words for values below 30, so the teens and the fused
			// Spanish twenties need no assembly. Index 0 is empty, so a group ending in 00 adds
			// nothing.
			string[] UNIDAD1 = new string[30];

			UNIDAD1[0] = "";
			DECENA1[0] = "";
			CENTENA1[0] = "";

   			UNIDAD1[1] = idioma == 1 ? "UN " : "ONE ";
   			DECENA1[1] = idioma == 1 ? "DIEZ " : "TEN ";
   			CENTENA1[1] = idioma == 1 ? "CIENTO " : "HUNDRED ";

   			UNIDAD1[2] = idioma == 1 ? "DOS " : "TWO ";
   			DECENA1[2] = idioma == 1 ? "VEINTE " : "TWENTY ";
   			CENTENA1[2] = idioma == 1 ? "DOSCIENTOS " : "TWO HUNDRED ";

   			UNIDAD1[3] = idioma == 1 ? "TRES " : "THREE ";
   			DECENA1[3] = idioma == 1 ? "TREINTA " : "THIRTY ";
   			CENTENA1[3] = idioma == 1 ? "TRESCIENTOS " : "THREE HUNDRED ";

   			UNIDAD1[4] = idioma == 1 ? "CUATRO " : "FOUR ";
   			DECENA1[4] = idioma == 1 ? "CUARENTA " : "FORTY ";
   			CENTENA1[4] = idioma == 1 ? "CUATROCIENTOS " : "FOUR HUNDRED ";

   			UNIDAD1[5] = idioma == 1 ? "CINCO " : "FIVE ";
   			DECENA1[5] = idioma == 1 ? "CINCUENTA " : "FIFTY ";
   			CENTENA1[5] = idioma == 1 ? "QUINIENTOS " : "FIVE HUNDRED ";

   			UNIDAD1[6] = idioma == 1 ? "SEIS " : "SIX ";
   			DECENA1[6] = idioma == 1 ? "SESENTA " : "SIXTY ";
   			CENTENA1[6] = idioma == 1 ? "SEISCIENTOS " : "SIX HUNDRED ";

   			UNIDAD1[7] = idioma == 1 ? "SIETE " : "SEVEN ";
   			DECENA1[7] = idioma == 1 ? "SETENTA " : "SEVENTY ";
   			CENTENA1[7] = idioma == 1 ? "SETECIENTOS " : "SEVEN HUNDRED ";

   			UNIDAD1[8] = idioma == 1 ? "OCHO " : "EIGHT ";
   			DECENA1[8] = idioma == 1 ? "OCHENTA " : "EIGHTY ";
   			CENTENA1[8] = idioma == 1 ? "OCHOCIENTOS " : "EIGHT HUNDRED";

   			UNIDAD1[9] = idioma == 1 ? "NUEVE " : "NINE ";
   			DECENA1[9] = idioma == 1 ? "NOVENTA " : "NINETY ";
   			CENTENA1[9] = idioma == 1 ? "NOVECIENTOS " : "NINE HUNDRED ";

			UNIDAD1[10] = idioma == 1 ? "DIEZ " : "TEN ";
			UNIDAD1[11] = idioma == 1 ? "ONCE " : "ELEVEN ";
			UNIDAD1[12] = idioma == 1 ? "DOCE " : "TWELVE ";
			UNIDAD1[13] = idioma == 1 ? "TRECE " : "THIRTEEN ";
			UNIDAD1[14] = idioma == 1 ? "CATORCE " : "FOURTEEN ";
			UNIDAD1[15] = idioma == 1 ? "QUINCE " : "FIFTEEN ";
			UNIDAD1[16] = idioma == 1 ? "DIECISEIS " : "SIXTEEN ";
			UNIDAD1[17] = idioma == 1 ? "DIECISIETE " : "SEVENTEEN ";
			UNIDAD1[18] = idioma == 1 ? "DIECIOCHO " : "EIGHTEEN ";
			UNIDAD1[19] = idioma == 1 ? "DIECINUEVE " : "NINETEEN ";
			UNIDAD1[20] = idioma == 1 ? "VEINTE " : "TWENTY ";
			UNIDAD1[21] = idioma == 1 ? "VEINTIUN " : "TWENTYONE ";
			UNIDAD1[22] = idioma == 1 ? "VEINTIDOS " : "TWENTYTWO ";
			UNIDAD1[23] = idioma == 1 ? "VEINTITRES " : "TWENTYTHREE ";
			UNIDAD1[24] = idioma == 1 ? "VEINTICUATRO " : "TWENTYFOUR ";
			UNIDAD1[25] = idioma == 1 ? "VEINTICINCO " : "TWENTYFIVE ";
			UNIDAD1[26] = idioma == 1 ? "VEINTISEIS " : "TWENTYSIX ";
			UNIDAD1[27] = idioma == 1 ? "VEINTISIETE " : "TWENTYSEVEN ";
			UNIDAD1[28] = idioma == 1 ? "VEINTIOCHO " : "TWENTYEIGHT";
			UNIDAD1[29] = idioma == 1 ? "VEINTINUEVE " : "TWENTYNINE";


			//// ERROR SI EL NUMERO TIENE MAS DE 15 DIGITOS ENTEROS
			if (Math.Abs(NLNUM) >= 1e15)
			{
				KEx = (Microsoft.VisualBasic.Conversion.Str(NLNUM));
				Microsoft.VisualBasic.Interaction.Beep();
			} // FIN-SI

			double NUMENTERO = Microsoft.VisualBasic.Conversion.Fix(NLNUM + 0.002);
			NLLET = "";
			SWMILL = 0;

			string strNumero = Microsoft.VisualBasic.Conversion.Str(NUMENTERO);
			// Str puts a space before a positive number, and Mid drops it. The zero padding then
			// makes fifteen digits: 1234 gives " 1234", which has length 5, so eleven zeros are
			// prepended and the result is 000000000001234.
			strNumero = RepeatCharacter((16 - Microsoft.VisualBasic.Strings.Len(strNumero)), "0") + Microsoft.VisualBasic.Strings.Mid(strNumero, 2);

		   // Adding 100 makes Str always yield three digits, so Right keeps the two cent digits
		   // with any leading zero. For 1234.56, Fix gives 56, Str(156) is " 156" and PARTE2 is
		   // 56. For 7.05, PARTE2 is 05.
		   KEx = Microsoft.VisualBasic.Conversion.Str(100 + Microsoft.VisualBasic.Conversion.Fix((NLNUM - Microsoft.VisualBasic.Conversion.Fix(NLNUM) + 0.002) * 100));
		   PARTE2 = Microsoft.VisualBasic.Strings.Right(KEx, 2);

			// CONVERTIR ENTEROS
		   if (NUMENTERO == 0)
		   {
			   NLLET = idioma == 1 ? "CERO " : "ZERO ";
		   }
		   else
		   {
			   // Group 1 takes BILLONES, group 2 takes MIL (thousands of billions), group 3 takes
			   // millions, group 4 takes thousands, and group 5 has no scale word.
			   for (NLI = 1; NLI <= 5; NLI++)
			   {
				   BanTexto = true;
				   CEN = "";
				   DEC = "";
				   UNI = "";
				   NLCDU = Microsoft.VisualBasic.Strings.Mid(strNumero, ((NLI * 3) - 2), 3);
				   DIGCEN = Microsoft.VisualBasic.Strings.Mid(NLCDU, 1, 1);
				   DIGDEC = Microsoft.VisualBasic.Strings.Mid(NLCDU, 2, 1);
				   DIGUNI = Microsoft.VisualBasic.Strings.Mid(NLCDU, 3, 1);

				   if (NLCDU.Equals("000"))
				   {
					   // An all-zero millions group still needs its scale word when group 2 had
					   // digits. For 5000000000, group 2 writes CINCO MIL and sets SWMILL. This
					   // call then appends MILLONES alone, giving CINCO MIL MILLONES.
					   if (NLI.Equals(3) && SWMILL.Equals(1))
					   {
						   Proceso(NLI, RUB, NLCDU, ref NLLET, CEN, DEC, UNI, ref SWMILL, idioma);
						   BanTexto = false;
					   }
					   else
					   {
						   BanTexto = false;
					   }
				   }// FIN-SI
				   if (BanTexto)
				   {
					   // CENTENAS
					   if (NLCDU.Equals("100"))
					   {
						   // Only exactly 100 uses CIEN. Other groups starting with 1 take CIENTO
						   // from the table, so 101 becomes CIENTO UN. The continue skips the rest
						   // of the loop body because the text is already appended.
						   CEN = idioma == 1 ? "CIEN " : "HUNDRED ";
						   Proceso(NLI, RUB, NLCDU, ref NLLET, CEN, DEC, UNI, ref SWMILL, idioma);
						   continue;
					   }
					   else
					   {
						   int izCEN = Convert.ToInt32(!string.IsNullOrEmpty(DIGCEN) ? DIGCEN : "0");
						   if (izCEN > 0)
						   {
							   CEN = CENTENA1[izCEN];
						   }//FIN-SI

						   // DECENAS Y UNIDADES
						   NLSW0 = System.Convert.ToInt32(Microsoft.VisualBasic.Conversion.Val(DIGDEC + DIGUNI));

						   // The last two digits are read as one value. Below 30 they are looked
						   // up whole, so 215 yields QUINCE, while 234 goes on to the
						   // tens-plus-units path.
						   if (NLSW0 < 30)
						   {
							   DEC = UNIDAD1[NLSW0];
							   Proceso(NLI, RUB, NLCDU, ref NLLET, CEN, DEC, UNI, ref SWMILL, idioma);
							   BanTexto = false;
						   }//FIN-SI

						   if (BanTexto)
						   {
							   int izDEC = Convert.ToInt32(!string.IsNullOrEmpty(DIGDEC) ? DIGDEC : "0");
							   if (izDEC > 0)
							   {
								   DEC = DECENA1[izDEC];
							   }//FIN-SI
							   int izUNI = Convert.ToInt32(!string.IsNullOrEmpty(DIGUNI) ? DIGUNI : "0");
							   // Spanish joins tens and units with Y, while English adds nothing.
							   // So 234 becomes DOSCIENTOS TREINTA Y CUATRO in Spanish and TWO
							   // HUNDRED THIRTY FOUR in English.
							   if (izUNI > 0)
							   {
								   // *** SI HAY NUMERAROS AGREGAR UNA Y
								   UNI = (idioma == 1 ? "Y " : "") + UNIDAD1[izUNI];
							   }//FIN-SI

							   Proceso(NLI, RUB, NLCDU, ref NLLET, CEN, DEC, UNI, ref SWMILL, idioma);
						   }//FIN-SI
					   }//FIN-SI
				   }//FIN-SI
			   }
		   } //FIN-SI

               // A slash splits MONEDA around the cents. PESOS/M.N. on 1234.56 ends the text with
               // PESOS 56/100 M.N.
               NLSW0 = Microsoft.VisualBasic.Strings.InStr(MONEDA, "/", Microsoft.VisualBasic.CompareMethod.Text);

				if (NLSW0 > 0)
				{
					PARTE1 = Microsoft.VisualBasic.Strings.Left(MONEDA, NLSW0 - 1) + " ";
					x = " " + Microsoft.VisualBasic.Strings.Mid(MONEDA, NLSW0 + 1);
				}//FIN-SI
				else
				{
					PARTE1 = MONEDA + " ";
					x = "";
				}//FIN-SI

			// With an empty MONEDA, the singular name is used only when the integer part is
			// exactly 1, and M.N. is always appended.
			if (Microsoft.VisualBasic.Strings.Len(MONEDA).Equals(0))
			{
				if (NUMENTERO.Equals(1))
				{
					NLLET = NLLET + strMonedaSingular + " " + PARTE2 + "/100 M.N.";

				}//FIN-SI
				else
				{
					NLLET = NLLET + strMonedaPlural + " " + PARTE2 + "/100 M.N.";
				}//FIN-SI
			}//FIN-SI
			else
			{
				NLLET = NLLET + PARTE1 + PARTE2 + "/100" + x;
			}//FIN-SI

			return NLLET;
		}
		/// <summary>
		/// RUB comes in only to be overwritten with the scale word for group NLI. Handling group 2
		/// sets SWMILL, which lets an all-zero group 3 still receive MILLONES.
		/// </summary>
		private static void Proceso (int NLI, string RUB,string NLCDU, ref string NLLET, string CEN, string DEC, string UNI, ref int SWMILL, int idioma)
		{
			if (NLI.Equals(2) || NLI.Equals(4))
			{
				RUB = idioma == 1 ? "MIL " : "THOUSAND ";
			}
			else if (NLI.Equals(3))
			{
				RUB = idioma == 1 ? "MILLONES " :"MILLIONS ";
			}
			else if (NLI.Equals(1))
			{
				RUB = idioma == 1 ? "BILLONES " : "BILLIONS ";
			}
			else
			{
				RUB = "";
			}//FIN-SI
			if (NLCDU.Equals("001"))
			{
				// A group of exactly one takes the singular, cutting the scale word to its first
				// six letters (seven in English), so "UN MILLONES" turns into "UN MILLON".
				if (NLI.Equals(3) || NLI.Equals(1))
				{
					RUB = Microsoft.VisualBasic.Strings.Left(RUB, idioma == 1 ? 6 : 7) + " ";
				}//FIN-SI
			}//FIN-SI

			NLLET = NLLET + CEN + DEC + UNI + RUB;

			if (NLI.Equals(2))
			{
				SWMILL = 1;
			}//FIN-SI
		}
		/// <summary>
		/// Builds the padding by concatenation. A count of zero or less returns an empty string.
		/// </summary>
		private static string RepeatCharacter(int number, string character)
		{
			string returnStr = string.Empty;
			for (int i = 1; i <= number; i++)
			{
				returnStr += character;
			}
			return returnStr;
		}


    }
}
