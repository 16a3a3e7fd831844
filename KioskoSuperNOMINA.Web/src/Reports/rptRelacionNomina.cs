/*
 * Builds a payroll listing report on ActiveReports from a list of HistoricoNominaDTO rows, each
 * carrying an employee, a concept key and an amount, and expects them in employee order. FetchData
 * is driven record by record by the report engine. When it loads an employee, it folds all of that
 * employee's rows into a per-employee slot array and into three per-concept accumulators: grand,
 * group and employee. It then emits one record per filled slot, followed by one record that
 * carries the employee's totals. With orden 3 it also emits a record that only moves the group
 * key. The group sections key on the computed fields NOMICCDEP and ATRABID. Their Format handlers
 * turn the accumulators into text, splitting concept keys by range into perceptions, deductions
 * and provisions.
 */
namespace KioskoSuperNOMINA.Web.Reports
{
    /// <summary>
    /// Summary description for rptRelacionNomina.
    /// </summary>
    public class rptRelacionNomina : DataDynamics.ActiveReports.ActiveReport
    {
        /// <summary>
        /// Detail slots of the employee being printed. It stays null until the first load in
        /// FetchData, and a fresh 50-slot array replaces it for every employee.
        /// </summary>
        private detalle[] arrDet;
        /// <summary>
        /// Grand per-concept accumulator indexed by Concepto.Clave. It is read only by
        /// groupFooter2_Format and is never replaced after construction, so it sums the whole run.
        /// </summary>
        private totales[] ArrTotales;
        /// <summary>
        /// Department accumulator, filled alongside ArrTotales. groupFooter1_Format replaces it
        /// with an empty array each time it runs.
        /// </summary>
        private totales[] ArrTotalesDpto;
        /// <summary>
        /// Employee accumulator. Only its provision keys are printed, by the footer branch of
        /// FetchData, which then replaces it.
        /// </summary>
        private totales[] ArrTotalesEmp;
        /// <summary>
        /// Position in the data list of the next row to read. It persists across FetchData calls
        /// and only the load loop advances it.
        /// </summary>
        private int i;
        /// <summary>
        /// ATRAB of the employee being loaded, 0 before the first load. The seeding of NOMICCDEP on
        /// the first call depends on that 0.
        /// </summary>
        private int emp;
        private int newEmp;
        /// <summary>
        /// Index into arrDet of the slot the next detail record prints. It is reset to 0 after each
        /// load and advanced once per printing call.
        /// </summary>
        private int indxEmp;
        /// <summary>
        /// Set after an employee's footer record, or after a group-key-only record, so that the
        /// next call loads an employee from position i. It is cleared when that load starts.
        /// </summary>
        private bool bImprimio;
        /// <summary>
        /// True only within a call that moved the group key. It stops that call from loading, and
        /// it is cleared at the end of every call.
        /// </summary>
        private bool bSaltoCC;
        /// <summary>
        /// Layout mode parsed in the constructor. Only the value 3 changes behaviour anywhere in
        /// the class.
        /// </summary>
        private int orden;
        private bool esTotales;
        /// <summary>
        /// The current employee's perception and deduction sums. Both are zeroed at each load and
        /// printed in the footer branch, where the net is their difference.
        /// </summary>
        private decimal totalPer;
        private decimal totalDed;
        /// <summary>
        /// Count of employees loaded over the whole run, shown in the grand footer. The key-only
        /// call adds nothing, so each employee counts once.
        /// </summary>
        private int totalEmpleados;
        /// <summary>
        /// Employees loaded since the last department footer. That footer prints this count and
        /// then zeroes it.
        /// </summary>
        private int totalEmpleadosDep;
        private long grupo;

        /// <summary>
        /// _esDetalle equal to "1" gives full detail; any other value prints totals only. _orden
        /// must parse as an integer, and the grouping section is bound only when it is 3.
        /// </summary>
        public rptRelacionNomina(string _esDetalle, string _orden)
        {
            // InitializeComponent hooks FetchData, DataInitialize and the footer Format handlers,
            // so it must run before anything else here.
            InitializeComponent();
            // Only the exact string "1" selects detail; null or any other text gives totals-only.
            this.esTotales = _esDetalle != "1";
            // Convert.ToInt32 throws on text that is not an integer, and calling ToString on a
            // null _orden throws before that.
            orden = System.Convert.ToInt32(_orden.ToString());
            // 301 slots so that concept keys 0 to 300 index directly.
            ArrTotales = new totales[301];
            ArrTotalesDpto = new totales[301];
            ArrTotalesEmp = new totales[301];
            Spring.Context.IApplicationContext ctx = Spring.Context.Support.ContextRegistry.GetContext();
            KioskoSuperNOMINA.Core.BusinessInterfaces.IServiciosMenu servMenu = (KioskoSuperNOMINA.Core.BusinessInterfaces.IServiciosMenu)ctx.GetObject("ServiciosMenu");
            servMenu.FindAll();
        }

        private string sCC = "";
        private string sDP = "";
        private string sDPNom = "";

        /// <summary>
        /// Adds the computed fields that FetchData fills and the group sections bind to. When orden
        /// is not 3 the department group is unbound and hidden; when orden is 3 the per-employee
        /// location boxes are hidden instead.
        /// </summary>
        private void rptRelacionNomina_DataInitialize(object sender, System.EventArgs e)
        {
            // NNOMI, NCCTO and NDEP feed the bound boxes txtNomCve, txtNomCve1, txtCc1 and txtDp1.
            // ATRABID and ATRABNOMBRE feed the employee header.
            this.Fields.Add("ATRABID");
            this.Fields.Add("ATRABNOMBRE");
            this.Fields.Add("NOMICCDEP");
            this.Fields.Add("NNOMI");
            this.Fields.Add("NCCTO");
            this.Fields.Add("NDEP");

            // With orden 3 the group header shows the location, which FetchData sets by hand, so
            // the bound copies in the employee header are hidden.
            if (orden == 3)
            {
                this.txtNomCve1.Visible = false;
                this.txtCc1.Visible = false;
                this.txtDp1.Visible = false;
            }
            else
            {

                // In this mode FetchData seeds NOMICCDEP only once and never changes it, and the
                // header is also left without a key field.
                this.groupHeader1.DataField = "";
                this.groupHeader1.Visible = false;
                this.groupFooter1.Visible = false;
            }

            // Totals-only mode hides detail rows, the employee header and footer, and the
            // department footer.
            if (esTotales)
            {
                this.detail.Visible = false;
                this.txtProvCve.Visible = false;
                this.txtProvDesc.Visible = false;
                this.txtProvImpo.Visible = false;
                this.groupHeader3.Visible = false;
                this.groupFooter3.Visible = false;
                this.groupFooter1.Visible = false;
            }
        }

        /// <summary>
        /// Each call emits one detail row of the current employee from arrDet. When indxEmp reaches
        /// an empty slot it writes that employee's footer totals instead. The next call then reads
        /// all rows of the following employee. i, emp, indxEmp and bImprimio carry this state
        /// between calls.
        /// </summary>
        private void rptRelacionNomina_FetchData(object sender, DataDynamics.ActiveReports.ActiveReport.FetchEventArgs eArgs)
        {
            // Counters of filled perception and deduction slots. They restart on every call, but
            // they are used only inside a load, and a load always finishes within one call.
            int concP = 0, concD = 0;
            KioskoSuperNOMINA.Core.HistoricoNominaDTO items;
            DataDynamics.ActiveReports.ActiveReport report = (DataDynamics.ActiveReports.ActiveReport)sender;

            // The data source must be a List of HistoricoNominaDTO; any other type fails this cast
            // with InvalidCastException.
            System.Collections.Generic.List<KioskoSuperNOMINA.Core.HistoricoNominaDTO> list = (System.Collections.Generic.List<KioskoSuperNOMINA.Core.HistoricoNominaDTO>)report.DataSource;

            // With no rows the call returns without touching eArgs.EOF.
            if (list.Count == 0)
                return;

            // The end of data is signalled only after the final employee's footer.
            eArgs.EOF = false;

            // Once i passes the last row, calls stop loading and only drain the slots of the last
            // employee loaded.
            if (i < list.Count)
            {
                items = list[i];
                // A new employee is read when ATRAB changes, or right after the previous
                // employee's footer was emitted (bImprimio true).
                if (emp != items.ATRAB || bImprimio)
                {
                    // emp starts at 0, so on the first call the NOMICCDEP group key is seeded from
                    // the first row before any comparison.
                    if (emp == 0)
                        this.Fields["NOMICCDEP"].Value = items.Empleado.NNOMI.ToString() + " " + items.Empleado.NCCTO.ToString() + " " + items.Empleado.NDEP.ToString();

                    bImprimio = false;
                    // groupHeader3 is keyed on ATRABID, so changing this value is what starts a
                    // new employee section, including on the key-only call.
                    this.Fields["ATRABID"].Value = items.Empleado.Clave;
                    this.Fields["ATRABNOMBRE"].Value = items.Empleado.Nombre;
                    this.Fields["NNOMI"].Value = items.Empleado.NNOMI;
                    this.Fields["NCCTO"].Value = items.Empleado.NCCTO;
                    this.Fields["NDEP"].Value = items.Empleado.NDEP;

                    if (orden == 3)
                    {
                        // txtCc, txtDp and txtCCDesc are unbound boxes of groupHeader1, so their
                        // text is set here directly on every load.
                        txtCc.Text = items.Empleado.NCCTO.ToString();
                        txtDp.Text = items.Empleado.NDEP.ToString();
                        txtCCDesc.Text = items.ACCTONOM.ToString() + "       " + items.ADEPNOM.ToString();

                        // The group key joins NNOMI, NCCTO and NDEP as strings separated by spaces.
                        if (this.Fields["NOMICCDEP"].Value.ToString() != items.Empleado.NNOMI.ToString() + " " + items.Empleado.NCCTO.ToString() + " " + items.Empleado.NDEP.ToString())
                        {
                            this.Fields["NOMICCDEP"].Value = items.Empleado.NNOMI.ToString() + " " + items.Empleado.NCCTO.ToString() + " " + items.Empleado.NDEP.ToString();
                            // On a key change this call only moves the group key so the group
                            // header breaks. bSaltoCC skips the accumulation below, and bImprimio
                            // makes the same row be re-read on the next call.
                            bSaltoCC = true;
                            bImprimio = true;
                        }
                    }

                    // Skipping keeps the key-only record from adding the new employee to
                    // ArrTotalesDpto and totalEmpleadosDep. Both still hold only the previous
                    // group at the moment its key changes.
                    if (bSaltoCC == false)
                    {
                        totalEmpleados++;
                        totalEmpleadosDep++;
                        emp = items.ATRAB;
                        // Per-employee detail lines are rebuilt for every employee. Perceptions
                        // and deductions share row slots, so with 50 slots neither kind may exceed
                        // 50 distinct concepts.
                        this.arrDet = new detalle[50];

                        totalPer = 0;
                        totalDed = 0;
                        // The loop consumes every consecutive row with the same ATRAB. It relies
                        // on the list being ordered by employee.
                        do
                        {
                            // On the first pass this re-reads the row already in items. Later
                            // passes read the row that the lookahead found still belongs to the
                            // same employee.
                            items = list[i];

                            // Concepto.Clave indexes the 301-slot totals arrays directly, so it
                            // must lie between 0 and 300. The same amount is added to the grand,
                            // department and employee accumulators.
                            this.ArrTotales[items.Concepto.Clave].dImpo += items.AIMPO;
                            this.ArrTotales[items.Concepto.Clave].dUni += items.AUNSA;
                            this.ArrTotales[items.Concepto.Clave].sDesc = items.Concepto.Nombre;
                            // Writing iConc marks the slot as used. The footers skip slots whose
                            // iConc is still 0, so a concept with Clave 0 is summed but never
                            // printed.
                            this.ArrTotales[items.Concepto.Clave].iConc = items.Concepto.Clave;

                            this.ArrTotalesDpto[items.Concepto.Clave].dImpo += items.AIMPO;
                            this.ArrTotalesDpto[items.Concepto.Clave].dUni += items.AUNSA;
                            this.ArrTotalesDpto[items.Concepto.Clave].sDesc = items.Concepto.Nombre;
                            this.ArrTotalesDpto[items.Concepto.Clave].iConc = items.Concepto.Clave;

                            this.ArrTotalesEmp[items.Concepto.Clave].dImpo += items.AIMPO;
                            this.ArrTotalesEmp[items.Concepto.Clave].dUni += items.AUNSA;
                            this.ArrTotalesEmp[items.Concepto.Clave].sDesc = items.Concepto.Nombre;
                            this.ArrTotalesEmp[items.Concepto.Clave].iConc = items.Concepto.Clave;

                            // The lookup makes repeated rows of one concept add into the existing
                            // line rather than open a new one.
                            indxEmp = buscarIndex(items.Concepto.Clave);

                            // Clave ranges decide the kind: up to 100 is a perception, 101 to 200
                            // a deduction. Higher keys reach only the totals arrays, which are
                            // printed as provisions (201 to 250).
                            if (items.Concepto.Clave <= 100)
                            {
                                if (indxEmp < 0)
                                {
                                    // Perceptions fill slots 0, 1, 2... and deductions
                                    // independently fill slots 0, 1, 2..., so row k shows the k-th
                                    // perception beside the k-th deduction.
                                    indxEmp = concP;
                                    concP++;
                                }
                                // On a repeated key the key text and name are rewritten with the
                                // same values, while units and amount add up.
                                this.arrDet[indxEmp].iPerConc = items.Concepto.Clave.ToString();
                                this.arrDet[indxEmp].sPerDesc = items.Concepto.Nombre;
                                this.arrDet[indxEmp].dPerUni += items.AUNSA;
                                this.arrDet[indxEmp].dPerImpo += items.AIMPO;

                                totalPer += items.AIMPO;
                            }
                            else if (items.Concepto.Clave <= 200)
                            {
                                if (indxEmp < 0)
                                {
                                    indxEmp = concD;
                                    concD++;
                                }
                                this.arrDet[indxEmp].iDedConc = items.Concepto.Clave.ToString();
                                this.arrDet[indxEmp].sDedDesc = items.Concepto.Nombre;
                                this.arrDet[indxEmp].dDedUni += items.AUNSA;
                                this.arrDet[indxEmp].dDedImpo += items.AIMPO;

                                totalDed += items.AIMPO;
                            }
                            // i advances for every row, including keys above 200 that touch no
                            // slot.
                            i += 1;
                            // The lookahead peeks at the next row and stops when the employee
                            // changes, leaving i on that row for the next call.
                            if (i < list.Count)
                            {
                                items = list[i];
                                if (emp != items.ATRAB)
                                {
                                    newEmp = items.ATRAB;
                                    // emp moves to the next employee here, so the ATRAB test on
                                    // the next call does not fire. The following calls print this
                                    // employee's slots, and the reload waits for bImprimio.
                                    emp = items.ATRAB;
                                    break;
                                }
                            }

                        } while (i < list.Count);
                    }

                    // Detail output restarts at slot 0 for the freshly loaded employee.
                    indxEmp = 0;
                }
            }

            // Skipped on the key-only call, so that record carries only the changed fields and no
            // detail text.
            if (!bImprimio)
            {
                // A slot with neither a perception nor a deduction marks the end of the employee's
                // lines. This branch then prints the employee footer instead of a detail row.
                if (arrDet[indxEmp].iPerConc != null || arrDet[indxEmp].iDedConc != null)
                {
                    if (arrDet[indxEmp].iPerConc != null)
                    {
                        txtPerCve.Text = arrDet[indxEmp].iPerConc;
                        txtPerNom.Text = arrDet[indxEmp].sPerDesc;
                        txtPerUni.Text = formato(arrDet[indxEmp].dPerUni, false);
                        txtPerImpo.Text = formato(arrDet[indxEmp].dPerImpo, true);
                    }
                    else
                        limpiaCajas(1);

                    if (arrDet[indxEmp].iDedConc != null)
                    {
                        txtDedCve.Text = arrDet[indxEmp].iDedConc;
                        txtDedNom.Text = arrDet[indxEmp].sDedDesc;
                        txtDedUni.Text = formato(arrDet[indxEmp].dDedUni, false);
                        txtDedImpo.Text = formato(arrDet[indxEmp].dDedImpo, true);
                    }
                    else
                        limpiaCajas(2);
                }
                else
                {
                    // Footer branch: the employee totals go out, the detail boxes are blanked, and
                    // bImprimio forces the next call to load the next employee.
                    bSaltoCC = false;
                    // totalPer and totalDed include only rows that reached a perception or
                    // deduction slot. The provision sum goes to txtTotalPer below.
                    txtTotDed.Text = formato(totalDed, true);
                    txtTotPer.Text = formato(totalPer, true);
                    txtNeto.Text = formato(totalPer - totalDed, true);

                    limpiaCajas(1);
                    limpiaCajas(2);

                    bImprimio = true;

                    decimal vImpoProv = 0;
                    int j;
                    txtProvCve.Text = "";
                    txtProvDesc.Text = "";
                    txtProvImpo.Text = "";
                    // Provisions are concept keys 201 to 250 only. Keys 251 to 300 are accumulated
                    // in the arrays but never printed here or in the group footers.
                    for (j = 201; j < 251; j++)
                    {
                        // iConc equals the index for every touched slot, so a nonzero iConc is the
                        // test for a concept this employee had.
                        if (ArrTotalesEmp[j].iConc != 0)
                        {
                            // A concept whose amount and units both net to zero is left out.
                            if (ArrTotalesEmp[j].dImpo != 0 || ArrTotalesEmp[j].dUni != 0)
                            {
                                txtProvCve.Text += ArrTotalesEmp[j].iConc.ToString() + "\r\n";
                                // Concepto.Nombre must not be null for a printed key, because left
                                // calls Substring on it.
                                txtProvDesc.Text += left(ArrTotalesEmp[j].sDesc, 26) + "\r\n";
                                txtProvImpo.Text += formato(ArrTotalesEmp[j].dImpo, true) + "\r\n";
                                vImpoProv += ArrTotalesEmp[j].dImpo;
                            }
                        }
                    }

                    // txtTotalPer receives the employee's provision sum, not perceptions. It sits
                    // beside the Suma Provisiones label in groupFooter3.
                    txtTotalPer.Text = formato(vImpoProv, true);

                    // The employee accumulator is replaced here, after its provisions are printed,
                    // so the next employee starts from zero.
                    this.ArrTotalesEmp = new totales[301];

                    // EOF is raised only on the footer of the employee that consumed the last row.
                    // Earlier footers leave it false, so the next employee follows.
                    if (i >= list.Count)
                    {
                        eArgs.EOF = true;
                    }
                }
                // The index still advances after the footer, but the next call's reload resets it
                // to 0.
                indxEmp++;
            }
            // Clearing here makes the flag last for a single call, whatever branch ran.
            bSaltoCC = false;
        }

        /// <summary>
        /// 1 clears the perception boxes, 2 clears the deduction boxes, 3 clears both. Other values
        /// do nothing.
        /// </summary>
        private void limpiaCajas(int opc)
        {
            switch (opc)
            {
                case 1:
                    txtPerCve.Text = "";
                    txtPerNom.Text = "";
                    txtPerUni.Text = "";
                    txtPerImpo.Text = "";
                    break;
                case 2:
                    txtDedCve.Text = "";
                    txtDedNom.Text = "";
                    txtDedUni.Text = "";
                    txtDedImpo.Text = "";
                    break;
                case 3:
                    // Case 3 reuses cases 1 and 2. FetchData itself calls 1 and 2 separately.
                    limpiaCajas(1);
                    limpiaCajas(2);
                    break;
            }
        }

        /// <summary>
        /// Rounds to 2 decimals. With comas the value gets thousands separators and always two
        /// decimals, so 1234.5 becomes "1,234.50" and 0 becomes "0.00". Without it, zero prints as
        /// an empty string and others use the default ToString.
        /// </summary>
        private string formato(decimal numero, bool comas)
        {
            string cadena = "";

            // decimal.Round uses banker's rounding by default, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            numero = decimal.Round(numero, 2);
            if (comas)
            {
                // Separators follow the current culture. A negative value gets a leading minus
                // sign, as in -1,234.50.
                cadena = numero.ToString("###,###,##0.00");
            }
            else
            {
                // Decimal keeps its scale, so 1.50 prints as "1.50" and 1.5 as "1.5".
                cadena = numero.ToString();
                // Zero units therefore leave the unit column blank.
                if (numero == 0)
                    cadena = "";
            }

            return cadena;
        }

        /// <summary>
        /// Truncates to at most lenght characters, so a shorter string comes back whole. A null str
        /// throws.
        /// </summary>
        private string left(string str, int lenght)
        {
            // For example, left("ABC", 26) returns "ABC", and a 30-character name keeps its first
            // 26 characters.
            return str.Substring(0, System.Math.Min(lenght, str.Length));
        }

        /// <summary>
        /// Returns the detail slot already holding concept iConc as a perception or a deduction, or
        /// -1. The check on slot 0 makes an empty arrDet answer -1 without scanning.
        /// </summary>
        private int buscarIndex(int iConc)
        {
            int indexS = -1;

            if (arrDet[0].iPerConc == null && arrDet[0].iDedConc == null)
                return -1;

            // The scan covers all 50 slots, even past the last filled one. Empty slots have null
            // on both sides and never match.
            for (int i = 0; i < arrDet.Length; i++)
            {
                if (arrDet[i].iPerConc != null)
                {
                    // Keys are compared as text, so the slot strings must be the plain
                    // Clave.ToString() that FetchData writes.
                    if (arrDet[i].iPerConc == iConc.ToString())
                    {
                        indexS = i;
                        break;
                    }
                }
                // Perception keys and deduction keys lie in separate ranges, so a match on either
                // side points to the side the caller will write.
                if (arrDet[i].iDedConc != null)
                {
                    if (arrDet[i].iDedConc == iConc.ToString())
                    {
                        indexS = i;
                        break;
                    }
                }
            }

            return indexS;
        }

        private void groupFooter2_BeforePrint(object sender, System.EventArgs e)
        { }

        /// <summary>
        /// Grand-total footer. It appends to the T boxes without clearing them first, so it depends
        /// on firing once per report.
        /// </summary>
        private void groupFooter2_Format(object sender, System.EventArgs e)
        {
            decimal vPerImpo = 0;
            decimal vDedImpo = 0;

            int i;

            // Keys 1 to 200 split at 101: below it goes to the perception column, the rest to the
            // deduction column. A concept whose totals are both zero is omitted.
            for (i = 1; i < 201; i++)
            {
                if (ArrTotales[i].iConc != 0)
                {
                    if (ArrTotales[i].dImpo != 0 || ArrTotales[i].dUni != 0)
                    {
                        // iConc equals the index here, so testing iConc below 101 gives the same
                        // split as i below 101.
                        if (ArrTotales[i].iConc < 101)
                        {
                            txtPerCveT.Text += ArrTotales[i].iConc.ToString() + "\r\n";
                            txtPerNomT.Text += left(ArrTotales[i].sDesc, 26) + "\r\n";
                            // Zero units give an empty string, but the appended line break still
                            // keeps this column's lines aligned with the key and amount columns.
                            txtPerUniT.Text += formato(ArrTotales[i].dUni, false) + "\r\n";
                            txtPerImpoT.Text += formato(ArrTotales[i].dImpo, true) + "\r\n";
                            vPerImpo += ArrTotales[i].dImpo;
                        }
                        else
                        {
                            txtDedCveT.Text += ArrTotales[i].iConc.ToString() + "\r\n";
                            txtDedNomT.Text += left(ArrTotales[i].sDesc, 26) + "\r\n";
                            txtDedUniT.Text += formato(ArrTotales[i].dUni, false) + "\r\n";
                            txtDedImpoT.Text += formato(ArrTotales[i].dImpo, true) + "\r\n";
                            vDedImpo += ArrTotales[i].dImpo;
                        }
                    }
                }
            }

            txtDedTotal.Text = formato(vDedImpo, true);
            txtPerTotal.Text = formato(vPerImpo, true);
            // Net equals perceptions minus deductions. Provisions are shown separately and
            // excluded.
            txtNetoTotal.Text = formato(vPerImpo - vDedImpo, true);
            // textBox1 shows the grand headcount beside label24.
            textBox1.Text = totalEmpleados.ToString();

            decimal vImpoProv = 0;
            // These are the employee-level provision boxes, cleared here, while the grand
            // provisions are written to the T boxes below.
            txtProvCve.Text = "";
            txtProvDesc.Text = "";
            txtProvImpo.Text = "";
            for (i = 201; i < 251; i++)
            {
                if (ArrTotales[i].iConc != 0)
                {
                    if (ArrTotales[i].dImpo != 0 || ArrTotales[i].dUni != 0)
                    {
                        txtProvCveT.Text += ArrTotales[i].iConc.ToString() + "\r\n";
                        txtProvDescT.Text += left(ArrTotales[i].sDesc, 26) + "\r\n";
                        txtProvImpoT.Text += formato(ArrTotales[i].dImpo, true) + "\r\n";
                        vImpoProv += ArrTotales[i].dImpo;
                    }
                }
            }
            txtProvTotal.Text = formato(vImpoProv, true);

            this.ArrTotalesEmp = new totales[301];
        }

        /// <summary>
        /// Copies indices 1 to 300 field by field; index 0 is skipped. Both arrays need at least
        /// 301 elements.
        /// </summary>
        private void clonarArreglo(totales[] inArreglo, totales[] outArreglo)
        {
            for (int i = 1; i < 301; i++)
            {
                // totales is a struct, so each element is assigned field by field inside
                // outArreglo itself.
                outArreglo[i].dImpo = inArreglo[i].dImpo;
                outArreglo[i].dUni = inArreglo[i].dUni;
                outArreglo[i].iConc = inArreglo[i].iConc;
                outArreglo[i].sDesc = inArreglo[i].sDesc;
            }
        }

        /// <summary>
        /// Department footer. Its boxes are cleared first because it fires once per group.
        /// </summary>
        private void groupFooter1_Format(object sender, System.EventArgs e)
        {
            decimal vPerImpo = 0;
            decimal vDedImpo = 0;

            txtPerCveD.Text = "";
            txtPerNomD.Text = "";
            txtPerUniD.Text = "";
            txtPerImpoD.Text = "";
            txtDedCveD.Text = "";
            txtDedNomD.Text = "";
            txtDedUniD.Text = "";
            txtDedImpoD.Text = "";

            int i;

            for (i = 1; i < 201; i++)
            {
                if (ArrTotalesDpto[i].iConc != 0)
                {
                    if (ArrTotalesDpto[i].dImpo != 0 || ArrTotalesDpto[i].dUni != 0)
                    {
                        if (ArrTotalesDpto[i].iConc < 101)
                        {
                            txtPerCveD.Text += ArrTotalesDpto[i].iConc.ToString() + "\r\n";
                            txtPerNomD.Text += left(ArrTotalesDpto[i].sDesc, 26) + "\r\n";
                            txtPerUniD.Text += formato(ArrTotalesDpto[i].dUni, false) + "\r\n";
                            txtPerImpoD.Text += formato(ArrTotalesDpto[i].dImpo, true) + "\r\n";
                            vPerImpo += ArrTotalesDpto[i].dImpo;
                        }
                        else
                        {
                            txtDedCveD.Text += ArrTotalesDpto[i].iConc.ToString() + "\r\n";
                            txtDedNomD.Text += left(ArrTotalesDpto[i].sDesc, 26) + "\r\n";
                            txtDedUniD.Text += formato(ArrTotalesDpto[i].dUni, false) + "\r\n";
                            txtDedImpoD.Text += formato(ArrTotalesDpto[i].dImpo, true) + "\r\n";
                            vDedImpo += ArrTotalesDpto[i].dImpo;
                        }
                    }
                }
            }

            txtDedTotalD.Text = formato(vDedImpo, true);
            txtPerTotalD.Text = formato(vPerImpo, true);
            txtNetoTotalD.Text = formato(vPerImpo - vDedImpo, true);
            // txtEmpD shows the department headcount beside label22.
            txtEmpD.Text = totalEmpleadosDep.ToString();
            // The department headcount resets here, so the footer must fire before the next
            // department's employees are counted.
            totalEmpleadosDep = 0;

            decimal vImpoProv = 0;
            txtProvCveD.Text = "";
            txtProvDescD.Text = "";
            txtProvImpoD.Text = "";
            for (i = 201; i < 251; i++)
            {
                if (ArrTotalesDpto[i].iConc != 0)
                {
                    if (ArrTotalesDpto[i].dImpo != 0 || ArrTotalesDpto[i].dUni != 0)
                    {
                        txtProvCveD.Text += ArrTotalesDpto[i].iConc.ToString() + "\r\n";
                        txtProvDescD.Text += left(ArrTotalesDpto[i].sDesc, 26) + "\r\n";
                        txtProvImpoD.Text += formato(ArrTotalesDpto[i].dImpo, true) + "\r\n";
                        vImpoProv += ArrTotalesDpto[i].dImpo;
                    }
                }
            }
            txtTotalProvD.Text = formato(vImpoProv, true);

            // The department accumulator resets only when this footer formats. That footer is
            // hidden in totals mode, and when orden is not 3 its group header is unbound.
            this.ArrTotalesDpto = new totales[301];
        }

        /// <summary>
        /// The employee footer's text is set by the footer branch of FetchData, so this handler has
        /// no work.
        /// </summary>
        private void groupFooter3_Format(object sender, System.EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// One printed detail row, holding a perception on the left and a deduction on the right.
        /// Clave fields are strings, so null marks an unused side.
        /// </summary>
        private struct detalle
        {
            public string iPerConc;
            public string sPerDesc;
            public decimal dPerUni;
            public decimal dPerImpo;
            public string iDedConc;
            public string sDedDesc;
            public decimal dDedUni;
            public decimal dDedImpo;
            public string iProvConc;
            public string sProvDesc;
            public decimal dProvUni;
            public decimal dProvImpo;
        }

        /// <summary>
        /// Running amount and units per concept key, with the last description seen for that key.
        /// </summary>
        private struct totales
        {
            public string sDesc;
            /// <summary>
            /// 0 marks an untouched slot, since array elements start zeroed and FetchData writes
            /// the key on first use.
            /// </summary>
            public int iConc;
            public decimal dUni;
            public decimal dImpo;
        }

        #region ActiveReport Designer generated code
        private DataDynamics.ActiveReports.PageHeader pageHeader;
        private DataDynamics.ActiveReports.Detail detail;
        private DataDynamics.ActiveReports.PageFooter pageFooter;
        private DataDynamics.ActiveReports.Label label1;
        private DataDynamics.ActiveReports.Label label2;
        private DataDynamics.ActiveReports.Label label3;
        private DataDynamics.ActiveReports.Label label4;
        private DataDynamics.ActiveReports.Label label5;
        private DataDynamics.ActiveReports.Label label6;
        private DataDynamics.ActiveReports.Label label8;
        private DataDynamics.ActiveReports.Label label7;
        private DataDynamics.ActiveReports.TextBox txtPerCve;
        private DataDynamics.ActiveReports.TextBox txtPerNom;
        /// <summary>
        /// groupHeader2 has no key field and repeats on every page, carrying the column headings.
        /// groupFooter2 pairs with it and holds the grand totals.
        /// </summary>
        private DataDynamics.ActiveReports.GroupHeader groupHeader2;
        private DataDynamics.ActiveReports.TextBox txtNomCve;
        private DataDynamics.ActiveReports.TextBox txtCc;
        private DataDynamics.ActiveReports.TextBox txtDp;
        private DataDynamics.ActiveReports.TextBox txtEmpCve;
        private DataDynamics.ActiveReports.TextBox txtNombre;
        private DataDynamics.ActiveReports.TextBox txtPuestoCve;
        private DataDynamics.ActiveReports.GroupFooter groupFooter2;
        private DataDynamics.ActiveReports.TextBox txtPerUni;
        private DataDynamics.ActiveReports.TextBox txtPerImpo;
        private DataDynamics.ActiveReports.Label label9;
        /// <summary>
        /// Keyed on NOMICCDEP. Its header prints the location boxes that FetchData sets when orden
        /// is 3.
        /// </summary>
        private DataDynamics.ActiveReports.GroupHeader groupHeader1;
        private DataDynamics.ActiveReports.GroupFooter groupFooter1;
        private DataDynamics.ActiveReports.TextBox txtDedCve;
        private DataDynamics.ActiveReports.TextBox txtDedNom;
        private DataDynamics.ActiveReports.TextBox txtDedUni;
        private DataDynamics.ActiveReports.TextBox txtDedImpo;
        private DataDynamics.ActiveReports.TextBox txtPuestoNombre;
        private DataDynamics.ActiveReports.Label label10;
        private DataDynamics.ActiveReports.Label label11;
        private DataDynamics.ActiveReports.Label label12;
        private DataDynamics.ActiveReports.Label label13;
        private DataDynamics.ActiveReports.Label label14;
        private DataDynamics.ActiveReports.Label label16;
        private DataDynamics.ActiveReports.Label label17;
        private DataDynamics.ActiveReports.Label label18;
        private DataDynamics.ActiveReports.Label label19;
        private DataDynamics.ActiveReports.Label label20;
        /// <summary>
        /// txtTotDed, txtTotPer and txtNeto belong to groupFooter3 and are filled once per employee
        /// by the footer branch of FetchData.
        /// </summary>
        private DataDynamics.ActiveReports.TextBox txtTotDed;
        private DataDynamics.ActiveReports.TextBox txtCCDesc;
        /// <summary>
        /// Keyed on ATRABID, so it breaks once per employee. Its bound boxes read ATRABID,
        /// ATRABNOMBRE, NNOMI, NCCTO and NDEP.
        /// </summary>
        private DataDynamics.ActiveReports.GroupHeader groupHeader3;
        private DataDynamics.ActiveReports.GroupFooter groupFooter3;
        private DataDynamics.ActiveReports.Label label15;
        private DataDynamics.ActiveReports.Label label21;
        private DataDynamics.ActiveReports.TextBox txtNomCve1;
        private DataDynamics.ActiveReports.TextBox txtCc1;
        private DataDynamics.ActiveReports.TextBox txtDp1;
        private DataDynamics.ActiveReports.TextBox txtTotPer;
        private DataDynamics.ActiveReports.Label label23;
        private DataDynamics.ActiveReports.TextBox txtNeto;
        private DataDynamics.ActiveReports.Label label24;
        private DataDynamics.ActiveReports.TextBox txtPerCveT;
        private DataDynamics.ActiveReports.TextBox txtPerUniT;
        private DataDynamics.ActiveReports.TextBox txtPerImpoT;
        private DataDynamics.ActiveReports.TextBox txtDedCveT;
        private DataDynamics.ActiveReports.TextBox txtDedNomT;
        private DataDynamics.ActiveReports.TextBox txtDedUniT;
        private DataDynamics.ActiveReports.TextBox txtDedImpoT;
        private DataDynamics.ActiveReports.TextBox txtPerNomT;
        private DataDynamics.ActiveReports.TextBox textBox1;
        private DataDynamics.ActiveReports.Label label25;
        private DataDynamics.ActiveReports.TextBox txtPerTotal;
        private DataDynamics.ActiveReports.Label label26;
        private DataDynamics.ActiveReports.TextBox txtDedTotal;
        private DataDynamics.ActiveReports.TextBox txtPerNomD;
        private DataDynamics.ActiveReports.TextBox txtEmpD;
        private DataDynamics.ActiveReports.TextBox txtDedNomD;
        private DataDynamics.ActiveReports.TextBox txtPerCveD;
        private DataDynamics.ActiveReports.TextBox txtPerUniD;
        private DataDynamics.ActiveReports.TextBox txtPerImpoD;
        private DataDynamics.ActiveReports.TextBox txtDedCveD;
        private DataDynamics.ActiveReports.Label label22;
        private DataDynamics.ActiveReports.TextBox txtDedUniD;
        private DataDynamics.ActiveReports.TextBox txtDedImpoD;
        private DataDynamics.ActiveReports.Label label27;
        private DataDynamics.ActiveReports.TextBox txtPerTotalD;
        private DataDynamics.ActiveReports.Label label28;
        private DataDynamics.ActiveReports.TextBox txtDedTotalD;
        private DataDynamics.ActiveReports.Label label29;
        private DataDynamics.ActiveReports.TextBox txtNetoTotalD;
        private DataDynamics.ActiveReports.Label label30;
        private DataDynamics.ActiveReports.TextBox txtNetoTotal;
        private DataDynamics.ActiveReports.TextBox txtProvCve;
        private DataDynamics.ActiveReports.TextBox txtProvDesc;
        private DataDynamics.ActiveReports.TextBox txtProvImpo;
        private DataDynamics.ActiveReports.Label label31;
        private DataDynamics.ActiveReports.TextBox txtTotalPer;
        private DataDynamics.ActiveReports.TextBox txtProvCveD;
        private DataDynamics.ActiveReports.TextBox txtProvDescD;
        private DataDynamics.ActiveReports.TextBox txtProvImpoD;
        private DataDynamics.ActiveReports.Label label32;
        private DataDynamics.ActiveReports.TextBox txtTotalProvD;
        private DataDynamics.ActiveReports.TextBox txtProvCveT;
        private DataDynamics.ActiveReports.TextBox txtProvDescT;
        private DataDynamics.ActiveReports.TextBox txtProvImpoT;
        private DataDynamics.ActiveReports.TextBox txtProvTotal;
        private DataDynamics.ActiveReports.Label label33;

        /// <summary>
        /// The order in which sections are added sets the nesting: groupHeader2 outside
        /// groupHeader1 outside groupHeader3, around the detail, with footers in reverse order.
        /// This method also hooks FetchData, DataInitialize and the Format handlers of
        /// groupFooter1, groupFooter2 and groupFooter3.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(rptRelacionNomina));
            this.pageHeader = new DataDynamics.ActiveReports.PageHeader();
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.txtPerCve = new DataDynamics.ActiveReports.TextBox();
            this.txtPerNom = new DataDynamics.ActiveReports.TextBox();
            this.txtPerUni = new DataDynamics.ActiveReports.TextBox();
            this.txtPerImpo = new DataDynamics.ActiveReports.TextBox();
            this.txtDedCve = new DataDynamics.ActiveReports.TextBox();
            this.txtDedNom = new DataDynamics.ActiveReports.TextBox();
            this.txtDedUni = new DataDynamics.ActiveReports.TextBox();
            this.txtDedImpo = new DataDynamics.ActiveReports.TextBox();
            this.pageFooter = new DataDynamics.ActiveReports.PageFooter();
            this.txtDedNomT = new DataDynamics.ActiveReports.TextBox();
            this.textBox1 = new DataDynamics.ActiveReports.TextBox();
            this.txtPerNomT = new DataDynamics.ActiveReports.TextBox();
            this.txtPerCveT = new DataDynamics.ActiveReports.TextBox();
            this.txtPerUniT = new DataDynamics.ActiveReports.TextBox();
            this.txtPerImpoT = new DataDynamics.ActiveReports.TextBox();
            this.txtDedCveT = new DataDynamics.ActiveReports.TextBox();
            this.label24 = new DataDynamics.ActiveReports.Label();
            this.txtDedUniT = new DataDynamics.ActiveReports.TextBox();
            this.txtDedImpoT = new DataDynamics.ActiveReports.TextBox();
            this.label1 = new DataDynamics.ActiveReports.Label();
            this.label2 = new DataDynamics.ActiveReports.Label();
            this.label3 = new DataDynamics.ActiveReports.Label();
            this.label4 = new DataDynamics.ActiveReports.Label();
            this.label5 = new DataDynamics.ActiveReports.Label();
            this.label6 = new DataDynamics.ActiveReports.Label();
            this.label8 = new DataDynamics.ActiveReports.Label();
            this.label7 = new DataDynamics.ActiveReports.Label();
            this.groupHeader2 = new DataDynamics.ActiveReports.GroupHeader();
            this.label10 = new DataDynamics.ActiveReports.Label();
            this.label11 = new DataDynamics.ActiveReports.Label();
            this.label12 = new DataDynamics.ActiveReports.Label();
            this.label13 = new DataDynamics.ActiveReports.Label();
            this.label14 = new DataDynamics.ActiveReports.Label();
            this.label16 = new DataDynamics.ActiveReports.Label();
            this.label17 = new DataDynamics.ActiveReports.Label();
            this.label18 = new DataDynamics.ActiveReports.Label();
            this.label19 = new DataDynamics.ActiveReports.Label();
            this.label15 = new DataDynamics.ActiveReports.Label();
            this.label21 = new DataDynamics.ActiveReports.Label();
            this.txtNomCve = new DataDynamics.ActiveReports.TextBox();
            this.txtCc = new DataDynamics.ActiveReports.TextBox();
            this.txtDp = new DataDynamics.ActiveReports.TextBox();
            this.txtEmpCve = new DataDynamics.ActiveReports.TextBox();
            this.txtNombre = new DataDynamics.ActiveReports.TextBox();
            this.txtPuestoCve = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter2 = new DataDynamics.ActiveReports.GroupFooter();
            this.label25 = new DataDynamics.ActiveReports.Label();
            this.txtPerTotal = new DataDynamics.ActiveReports.TextBox();
            this.label26 = new DataDynamics.ActiveReports.Label();
            this.txtDedTotal = new DataDynamics.ActiveReports.TextBox();
            this.label30 = new DataDynamics.ActiveReports.Label();
            this.txtNetoTotal = new DataDynamics.ActiveReports.TextBox();
            this.txtProvCveT = new DataDynamics.ActiveReports.TextBox();
            this.txtProvDescT = new DataDynamics.ActiveReports.TextBox();
            this.txtProvImpoT = new DataDynamics.ActiveReports.TextBox();
            this.txtProvTotal = new DataDynamics.ActiveReports.TextBox();
            this.label33 = new DataDynamics.ActiveReports.Label();
            this.label9 = new DataDynamics.ActiveReports.Label();
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.txtCCDesc = new DataDynamics.ActiveReports.TextBox();
            this.txtPuestoNombre = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.txtPerNomD = new DataDynamics.ActiveReports.TextBox();
            this.txtEmpD = new DataDynamics.ActiveReports.TextBox();
            this.txtDedNomD = new DataDynamics.ActiveReports.TextBox();
            this.txtPerCveD = new DataDynamics.ActiveReports.TextBox();
            this.txtPerUniD = new DataDynamics.ActiveReports.TextBox();
            this.txtPerImpoD = new DataDynamics.ActiveReports.TextBox();
            this.txtDedCveD = new DataDynamics.ActiveReports.TextBox();
            this.label22 = new DataDynamics.ActiveReports.Label();
            this.txtDedUniD = new DataDynamics.ActiveReports.TextBox();
            this.txtDedImpoD = new DataDynamics.ActiveReports.TextBox();
            this.label27 = new DataDynamics.ActiveReports.Label();
            this.txtPerTotalD = new DataDynamics.ActiveReports.TextBox();
            this.label28 = new DataDynamics.ActiveReports.Label();
            this.txtDedTotalD = new DataDynamics.ActiveReports.TextBox();
            this.label29 = new DataDynamics.ActiveReports.Label();
            this.txtNetoTotalD = new DataDynamics.ActiveReports.TextBox();
            this.txtProvCveD = new DataDynamics.ActiveReports.TextBox();
            this.txtProvDescD = new DataDynamics.ActiveReports.TextBox();
            this.txtProvImpoD = new DataDynamics.ActiveReports.TextBox();
            this.label32 = new DataDynamics.ActiveReports.Label();
            this.txtTotalProvD = new DataDynamics.ActiveReports.TextBox();
            this.label20 = new DataDynamics.ActiveReports.Label();
            this.txtTotDed = new DataDynamics.ActiveReports.TextBox();
            this.groupHeader3 = new DataDynamics.ActiveReports.GroupHeader();
            this.txtNomCve1 = new DataDynamics.ActiveReports.TextBox();
            this.txtCc1 = new DataDynamics.ActiveReports.TextBox();
            this.txtDp1 = new DataDynamics.ActiveReports.TextBox();
            this.groupFooter3 = new DataDynamics.ActiveReports.GroupFooter();
            this.txtTotPer = new DataDynamics.ActiveReports.TextBox();
            this.label23 = new DataDynamics.ActiveReports.Label();
            this.txtNeto = new DataDynamics.ActiveReports.TextBox();
            this.txtProvCve = new DataDynamics.ActiveReports.TextBox();
            this.txtProvDesc = new DataDynamics.ActiveReports.TextBox();
            this.txtProvImpo = new DataDynamics.ActiveReports.TextBox();
            this.label31 = new DataDynamics.ActiveReports.Label();
            this.txtTotalPer = new DataDynamics.ActiveReports.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerNom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedNom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedUni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedImpo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedNomT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerNomT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerCveT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUniT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpoT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedCveT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedUniT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedImpoT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPuestoCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetoTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvCveT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvDescT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvImpoT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCCDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPuestoNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerNomD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedNomD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerCveD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUniD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpoD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedCveD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedUniD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedImpoD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerTotalD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedTotalD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetoTotalD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvCveD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvDescD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvImpoD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalProvD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotDed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCve1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNeto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvImpo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Height = 0F;
            this.pageHeader.Name = "pageHeader";
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtPerCve,
            this.txtPerNom,
            this.txtPerUni,
            this.txtPerImpo,
            this.txtDedCve,
            this.txtDedNom,
            this.txtDedUni,
            this.txtDedImpo});
            this.detail.Height = 0.145F;
            this.detail.Name = "detail";
            // 
            // txtPerCve
            // 
            this.txtPerCve.Height = 0.14F;
            this.txtPerCve.Left = 4.768372E-07F;
            this.txtPerCve.Name = "txtPerCve";
            this.txtPerCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerCve.Text = "001";
            this.txtPerCve.Top = 0F;
            this.txtPerCve.Width = 0.249F;
            // 
            // txtPerNom
            // 
            this.txtPerNom.CanGrow = false;
            this.txtPerNom.CanShrink = true;
            this.txtPerNom.Height = 0.14F;
            this.txtPerNom.Left = 0.2910005F;
            this.txtPerNom.Name = "txtPerNom";
            this.txtPerNom.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none";
            this.txtPerNom.Text = "Sueldo base";
            this.txtPerNom.Top = 0F;
            this.txtPerNom.Width = 1.551F;
            // 
            // txtPerUni
            // 
            this.txtPerUni.Height = 0.14F;
            this.txtPerUni.Left = 1.855F;
            this.txtPerUni.Name = "txtPerUni";
            this.txtPerUni.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerUni.Text = "99.99";
            this.txtPerUni.Top = 0F;
            this.txtPerUni.Width = 0.4349997F;
            // 
            // txtPerImpo
            // 
            this.txtPerImpo.Height = 0.14F;
            this.txtPerImpo.Left = 2.327F;
            this.txtPerImpo.Name = "txtPerImpo";
            this.txtPerImpo.OutputFormat = resources.GetString("txtPerImpo.OutputFormat");
            this.txtPerImpo.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerImpo.Text = "9,999,999,999.00";
            this.txtPerImpo.Top = 0F;
            this.txtPerImpo.Width = 1.017999F;
            // 
            // txtDedCve
            // 
            this.txtDedCve.Height = 0.14F;
            this.txtDedCve.Left = 3.458F;
            this.txtDedCve.Name = "txtDedCve";
            this.txtDedCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedCve.Text = null;
            this.txtDedCve.Top = 0F;
            this.txtDedCve.Width = 0.249F;
            // 
            // txtDedNom
            // 
            this.txtDedNom.CanGrow = false;
            this.txtDedNom.CanShrink = true;
            this.txtDedNom.Height = 0.14F;
            this.txtDedNom.Left = 3.757F;
            this.txtDedNom.Name = "txtDedNom";
            this.txtDedNom.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none";
            this.txtDedNom.Text = null;
            this.txtDedNom.Top = 0F;
            this.txtDedNom.Width = 1.572F;
            // 
            // txtDedUni
            // 
            this.txtDedUni.Height = 0.14F;
            this.txtDedUni.Left = 5.389F;
            this.txtDedUni.Name = "txtDedUni";
            this.txtDedUni.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedUni.Text = null;
            this.txtDedUni.Top = 0F;
            this.txtDedUni.Width = 0.6390002F;
            // 
            // txtDedImpo
            // 
            this.txtDedImpo.Height = 0.14F;
            this.txtDedImpo.Left = 6.08F;
            this.txtDedImpo.Name = "txtDedImpo";
            this.txtDedImpo.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedImpo.Text = null;
            this.txtDedImpo.Top = 0F;
            this.txtDedImpo.Width = 0.9379998F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0.1875834F;
            this.pageFooter.Name = "pageFooter";
            // 
            // txtDedNomT
            // 
            this.txtDedNomT.CanShrink = true;
            this.txtDedNomT.Height = 0.14F;
            this.txtDedNomT.Left = 4.631F;
            this.txtDedNomT.Name = "txtDedNomT";
            this.txtDedNomT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none";
            this.txtDedNomT.Text = null;
            this.txtDedNomT.Top = 0.183F;
            this.txtDedNomT.Width = 1.958001F;
            // 
            // textBox1
            // 
            this.textBox1.Height = 0.14F;
            this.textBox1.Left = 2.327F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: left; text-decoration: none";
            this.textBox1.Text = null;
            this.textBox1.Top = 1.192093E-07F;
            this.textBox1.Width = 0.938F;
            // 
            // txtPerNomT
            // 
            this.txtPerNomT.CanShrink = true;
            this.txtPerNomT.Height = 0.14F;
            this.txtPerNomT.Left = 0.38F;
            this.txtPerNomT.Name = "txtPerNomT";
            this.txtPerNomT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: left; text-decoration: none";
            this.txtPerNomT.Text = null;
            this.txtPerNomT.Top = 0.183F;
            this.txtPerNomT.Width = 1.91F;
            // 
            // txtPerCveT
            // 
            this.txtPerCveT.Height = 0.14F;
            this.txtPerCveT.Left = 0.06200001F;
            this.txtPerCveT.Name = "txtPerCveT";
            this.txtPerCveT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerCveT.Text = null;
            this.txtPerCveT.Top = 0.183F;
            this.txtPerCveT.Width = 0.249F;
            // 
            // txtPerUniT
            // 
            this.txtPerUniT.Height = 0.14F;
            this.txtPerUniT.Left = 2.327F;
            this.txtPerUniT.Name = "txtPerUniT";
            this.txtPerUniT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerUniT.Text = null;
            this.txtPerUniT.Top = 0.1830001F;
            this.txtPerUniT.Width = 0.938F;
            // 
            // txtPerImpoT
            // 
            this.txtPerImpoT.Height = 0.14F;
            this.txtPerImpoT.Left = 3.302F;
            this.txtPerImpoT.Name = "txtPerImpoT";
            this.txtPerImpoT.OutputFormat = resources.GetString("txtPerImpoT.OutputFormat");
            this.txtPerImpoT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerImpoT.Text = null;
            this.txtPerImpoT.Top = 0.183F;
            this.txtPerImpoT.Width = 0.9780004F;
            // 
            // txtDedCveT
            // 
            this.txtDedCveT.Height = 0.14F;
            this.txtDedCveT.Left = 4.331F;
            this.txtDedCveT.Name = "txtDedCveT";
            this.txtDedCveT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedCveT.Text = null;
            this.txtDedCveT.Top = 0.183F;
            this.txtDedCveT.Width = 0.249F;
            // 
            // label24
            // 
            this.label24.Height = 0.14F;
            this.label24.HyperLink = null;
            this.label24.Left = 0.318F;
            this.label24.Name = "label24";
            this.label24.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label24.Text = "Total General No. Empleados :\r\n";
            this.label24.Top = 0F;
            this.label24.Width = 1.972F;
            // 
            // txtDedUniT
            // 
            this.txtDedUniT.Height = 0.14F;
            this.txtDedUniT.Left = 6.645F;
            this.txtDedUniT.Name = "txtDedUniT";
            this.txtDedUniT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedUniT.Text = null;
            this.txtDedUniT.Top = 0.183F;
            this.txtDedUniT.Width = 0.8109999F;
            // 
            // txtDedImpoT
            // 
            this.txtDedImpoT.Height = 0.14F;
            this.txtDedImpoT.Left = 7.506001F;
            this.txtDedImpoT.Name = "txtDedImpoT";
            this.txtDedImpoT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedImpoT.Text = null;
            this.txtDedImpoT.Top = 0.183F;
            this.txtDedImpoT.Width = 0.938F;
            // 
            // label1
            // 
            this.label1.Height = 0.14F;
            this.label1.HyperLink = null;
            this.label1.Left = 0.08000001F;
            this.label1.Name = "label1";
            this.label1.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label1.Text = "Nomi";
            this.label1.Top = 0F;
            this.label1.Width = 0.339F;
            // 
            // label2
            // 
            this.label2.Height = 0.14F;
            this.label2.HyperLink = null;
            this.label2.Left = 0.419F;
            this.label2.Name = "label2";
            this.label2.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label2.Text = "Cc";
            this.label2.Top = 0F;
            this.label2.Width = 0.231F;
            // 
            // label3
            // 
            this.label3.Height = 0.14F;
            this.label3.HyperLink = null;
            this.label3.Left = 0.676F;
            this.label3.Name = "label3";
            this.label3.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label3.Text = "Dp";
            this.label3.Top = 0F;
            this.label3.Width = 0.231F;
            // 
            // label4
            // 
            this.label4.Height = 0.14F;
            this.label4.HyperLink = null;
            this.label4.Left = 2.156F;
            this.label4.Name = "label4";
            this.label4.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label4.Text = "N o m b r e\r\n";
            this.label4.Top = 0F;
            this.label4.Width = 1.219F;
            // 
            // label5
            // 
            this.label5.Height = 0.14F;
            this.label5.HyperLink = null;
            this.label5.Left = 1.376F;
            this.label5.Name = "label5";
            this.label5.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label5.Text = "Trabajador";
            this.label5.Top = 0F;
            this.label5.Width = 0.7800001F;
            // 
            // label6
            // 
            this.label6.Height = 0.14F;
            this.label6.HyperLink = null;
            this.label6.Left = 3.528F;
            this.label6.Name = "label6";
            this.label6.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label6.Text = "P u e s t o\r\n";
            this.label6.Top = 0F;
            this.label6.Width = 0.84F;
            // 
            // label8
            // 
            this.label8.Height = 0.14F;
            this.label8.HyperLink = null;
            this.label8.Left = 0.08000001F;
            this.label8.Name = "label8";
            this.label8.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label8.Text = "No.  Percepción";
            this.label8.Top = 0.28F;
            this.label8.Width = 1.323F;
            // 
            // label7
            // 
            this.label7.Height = 0.14F;
            this.label7.HyperLink = null;
            this.label7.Left = 3.538F;
            this.label7.Name = "label7";
            this.label7.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label7.Text = "No. Deducción";
            this.label7.Top = 0.271F;
            this.label7.Width = 1.042F;
            // 
            // groupHeader2
            // 
            this.groupHeader2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label8,
            this.label1,
            this.label2,
            this.label3,
            this.label5,
            this.label4,
            this.label6,
            this.label7,
            this.label10,
            this.label11,
            this.label12,
            this.label13,
            this.label14,
            this.label16,
            this.label17,
            this.label18,
            this.label19,
            this.label15,
            this.label21});
            this.groupHeader2.Height = 0.6329167F;
            this.groupHeader2.Name = "groupHeader2";
            this.groupHeader2.RepeatStyle = DataDynamics.ActiveReports.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // label10
            // 
            this.label10.Height = 0.14F;
            this.label10.HyperLink = null;
            this.label10.Left = 1.062F;
            this.label10.Name = "label10";
            this.label10.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label10.Text = "R.F.C.";
            this.label10.Top = 0.14F;
            this.label10.Width = 0.78F;
            // 
            // label11
            // 
            this.label11.Height = 0.14F;
            this.label11.HyperLink = null;
            this.label11.Left = 1.842F;
            this.label11.Name = "label11";
            this.label11.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label11.Text = "No. Sec. Soc.";
            this.label11.Top = 0.14F;
            this.label11.Width = 0.78F;
            // 
            // label12
            // 
            this.label12.Height = 0.14F;
            this.label12.HyperLink = null;
            this.label12.Left = 2.622F;
            this.label12.Name = "label12";
            this.label12.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label12.Text = "C.U.R.P.";
            this.label12.Top = 0.14F;
            this.label12.Width = 0.78F;
            // 
            // label13
            // 
            this.label13.Height = 0.14F;
            this.label13.HyperLink = null;
            this.label13.Left = 3.528F;
            this.label13.Name = "label13";
            this.label13.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label13.Text = "Centro de costo - Departamento";
            this.label13.Top = 0.131F;
            this.label13.Width = 2.382F;
            // 
            // label14
            // 
            this.label14.Height = 0.14F;
            this.label14.HyperLink = null;
            this.label14.Left = 4.413F;
            this.label14.Name = "label14";
            this.label14.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label14.Text = "Sueldo Base";
            this.label14.Top = 0F;
            this.label14.Width = 0.84F;
            // 
            // label16
            // 
            this.label16.Height = 0.14F;
            this.label16.HyperLink = null;
            this.label16.Left = 5.253F;
            this.label16.Name = "label16";
            this.label16.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label16.Text = "Salario Integ.";
            this.label16.Top = 0F;
            this.label16.Width = 1.09F;
            // 
            // label17
            // 
            this.label17.Height = 0.14F;
            this.label17.HyperLink = null;
            this.label17.Left = 6.343F;
            this.label17.Name = "label17";
            this.label17.Style = "font-family: Courier New; font-size: 8.25pt; ddo-char-set: 0";
            this.label17.Text = "Alta";
            this.label17.Top = 0F;
            this.label17.Width = 0.3610004F;
            // 
            // label18
            // 
            this.label18.Height = 0.14F;
            this.label18.HyperLink = null;
            this.label18.Left = 1.943F;
            this.label18.Name = "label18";
            this.label18.Style = "font-family: Courier New; font-size: 8.25pt; text-align: right; ddo-char-set: 0";
            this.label18.Text = "Uni.";
            this.label18.Top = 0.28F;
            this.label18.Width = 0.4349999F;
            // 
            // label19
            // 
            this.label19.Height = 0.14F;
            this.label19.HyperLink = null;
            this.label19.Left = 2.437F;
            this.label19.Name = "label19";
            this.label19.Style = "font-family: Courier New; font-size: 8.25pt; text-align: right; ddo-char-set: 0";
            this.label19.Text = "Impo.";
            this.label19.Top = 0.28F;
            this.label19.Width = 0.9379998F;
            // 
            // label15
            // 
            this.label15.Height = 0.14F;
            this.label15.HyperLink = null;
            this.label15.Left = 5.389F;
            this.label15.Name = "label15";
            this.label15.Style = "font-family: Courier New; font-size: 8.25pt; text-align: right; ddo-char-set: 0";
            this.label15.Text = "Uni.";
            this.label15.Top = 0.28F;
            this.label15.Width = 0.6389999F;
            // 
            // label21
            // 
            this.label21.Height = 0.14F;
            this.label21.HyperLink = null;
            this.label21.Left = 6.08F;
            this.label21.Name = "label21";
            this.label21.Style = "font-family: Courier New; font-size: 8.25pt; text-align: right; ddo-char-set: 0";
            this.label21.Text = "Impo.";
            this.label21.Top = 0.28F;
            this.label21.Width = 0.9379997F;
            // 
            // txtNomCve
            // 
            this.txtNomCve.DataField = "NNOMI";
            this.txtNomCve.Height = 0.14F;
            this.txtNomCve.Left = 0.01F;
            this.txtNomCve.Name = "txtNomCve";
            this.txtNomCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: none";
            this.txtNomCve.Text = "2100";
            this.txtNomCve.Top = 0F;
            this.txtNomCve.Width = 0.329F;
            // 
            // txtCc
            // 
            this.txtCc.Height = 0.14F;
            this.txtCc.Left = 0.339F;
            this.txtCc.Name = "txtCc";
            this.txtCc.OutputFormat = resources.GetString("txtCc.OutputFormat");
            this.txtCc.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none";
            this.txtCc.Text = "01";
            this.txtCc.Top = 0F;
            this.txtCc.Width = 0.231F;
            // 
            // txtDp
            // 
            this.txtDp.Height = 0.14F;
            this.txtDp.Left = 0.596F;
            this.txtDp.Name = "txtDp";
            this.txtDp.OutputFormat = resources.GetString("txtDp.OutputFormat");
            this.txtDp.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none";
            this.txtDp.Text = "99";
            this.txtDp.Top = 0F;
            this.txtDp.Width = 0.231F;
            // 
            // txtEmpCve
            // 
            this.txtEmpCve.DataField = "ATRABID";
            this.txtEmpCve.Height = 0.14F;
            this.txtEmpCve.Left = 1.323F;
            this.txtEmpCve.Name = "txtEmpCve";
            this.txtEmpCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none";
            this.txtEmpCve.Text = "999999999";
            this.txtEmpCve.Top = 0.07F;
            this.txtEmpCve.Width = 0.7800001F;
            // 
            // txtNombre
            // 
            this.txtNombre.CanGrow = false;
            this.txtNombre.CanShrink = true;
            this.txtNombre.DataField = "ATRABNOMBRE";
            this.txtNombre.Height = 0.14F;
            this.txtNombre.Left = 2.103F;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: none";
            this.txtNombre.Text = null;
            this.txtNombre.Top = 0.07F;
            this.txtNombre.Width = 2.688F;
            // 
            // txtPuestoCve
            // 
            this.txtPuestoCve.Height = 0.14F;
            this.txtPuestoCve.Left = 5.389F;
            this.txtPuestoCve.Name = "txtPuestoCve";
            this.txtPuestoCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none";
            this.txtPuestoCve.Text = null;
            this.txtPuestoCve.Top = 0.07F;
            this.txtPuestoCve.Width = 0.6390001F;
            // 
            // groupFooter2
            // 
            this.groupFooter2.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtPerNomT,
            this.textBox1,
            this.txtDedNomT,
            this.txtPerCveT,
            this.txtPerUniT,
            this.txtPerImpoT,
            this.txtDedCveT,
            this.label24,
            this.txtDedUniT,
            this.txtDedImpoT,
            this.label25,
            this.txtPerTotal,
            this.label26,
            this.txtDedTotal,
            this.label30,
            this.txtNetoTotal,
            this.txtProvCveT,
            this.txtProvDescT,
            this.txtProvImpoT,
            this.txtProvTotal,
            this.label33});
            this.groupFooter2.Height = 0.8875F;
            this.groupFooter2.Name = "groupFooter2";
            this.groupFooter2.Format += new System.EventHandler(this.groupFooter2_Format);
            // 
            // label25
            // 
            this.label25.Height = 0.14F;
            this.label25.HyperLink = null;
            this.label25.Left = 0.318F;
            this.label25.Name = "label25";
            this.label25.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label25.Text = "Suma Percepciones";
            this.label25.Top = 0.363F;
            this.label25.Width = 1.972F;
            // 
            // txtPerTotal
            // 
            this.txtPerTotal.Height = 0.14F;
            this.txtPerTotal.Left = 3.302F;
            this.txtPerTotal.Name = "txtPerTotal";
            this.txtPerTotal.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtPerTotal.Text = null;
            this.txtPerTotal.Top = 0.363F;
            this.txtPerTotal.Width = 0.9780004F;
            // 
            // label26
            // 
            this.label26.Height = 0.14F;
            this.label26.HyperLink = null;
            this.label26.Left = 4.331F;
            this.label26.Name = "label26";
            this.label26.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label26.Text = "Suma Deducciones";
            this.label26.Top = 0.363F;
            this.label26.Width = 1.254F;
            // 
            // txtDedTotal
            // 
            this.txtDedTotal.Height = 0.14F;
            this.txtDedTotal.Left = 5.601F;
            this.txtDedTotal.Name = "txtDedTotal";
            this.txtDedTotal.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtDedTotal.Text = null;
            this.txtDedTotal.Top = 0.363F;
            this.txtDedTotal.Width = 0.9379998F;
            // 
            // label30
            // 
            this.label30.Height = 0.14F;
            this.label30.HyperLink = null;
            this.label30.Left = 7.078001F;
            this.label30.Name = "label30";
            this.label30.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label30.Text = "Neto:";
            this.label30.Top = 0.363F;
            this.label30.Width = 0.3730001F;
            // 
            // txtNetoTotal
            // 
            this.txtNetoTotal.Height = 0.14F;
            this.txtNetoTotal.Left = 7.506001F;
            this.txtNetoTotal.Name = "txtNetoTotal";
            this.txtNetoTotal.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtNetoTotal.Text = null;
            this.txtNetoTotal.Top = 0.363F;
            this.txtNetoTotal.Width = 0.9380002F;
            // 
            // txtProvCveT
            // 
            this.txtProvCveT.Height = 0.14F;
            this.txtProvCveT.Left = 0F;
            this.txtProvCveT.Name = "txtProvCveT";
            this.txtProvCveT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtProvCveT.Text = null;
            this.txtProvCveT.Top = 0.541F;
            this.txtProvCveT.Width = 0.249F;
            // 
            // txtProvDescT
            // 
            this.txtProvDescT.CanShrink = true;
            this.txtProvDescT.Height = 0.14F;
            this.txtProvDescT.Left = 0.318F;
            this.txtProvDescT.Name = "txtProvDescT";
            this.txtProvDescT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: left; text-decoration: none";
            this.txtProvDescT.Text = null;
            this.txtProvDescT.Top = 0.541F;
            this.txtProvDescT.Width = 1.972F;
            // 
            // txtProvImpoT
            // 
            this.txtProvImpoT.Height = 0.14F;
            this.txtProvImpoT.Left = 3.302F;
            this.txtProvImpoT.Name = "txtProvImpoT";
            this.txtProvImpoT.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtProvImpoT.Text = null;
            this.txtProvImpoT.Top = 0.5410001F;
            this.txtProvImpoT.Width = 0.9780004F;
            // 
            // txtProvTotal
            // 
            this.txtProvTotal.Height = 0.14F;
            this.txtProvTotal.Left = 3.302F;
            this.txtProvTotal.Name = "txtProvTotal";
            this.txtProvTotal.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtProvTotal.Text = null;
            this.txtProvTotal.Top = 0.748F;
            this.txtProvTotal.Width = 0.9780004F;
            // 
            // label33
            // 
            this.label33.Height = 0.14F;
            this.label33.HyperLink = null;
            this.label33.Left = 0.318F;
            this.label33.Name = "label33";
            this.label33.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label33.Text = "Suma Provisiones";
            this.label33.Top = 0.7479999F;
            this.label33.Width = 1.972F;
            // 
            // label9
            // 
            this.label9.Height = 0.14F;
            this.label9.HyperLink = null;
            this.label9.Left = 0.318F;
            this.label9.Name = "label9";
            this.label9.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label9.Text = "Suma Percepciones";
            this.label9.Top = 0.053F;
            this.label9.Width = 1.972F;
            // 
            // groupHeader1
            // 
            this.groupHeader1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtDp,
            this.txtNomCve,
            this.txtCc,
            this.txtCCDesc});
            this.groupHeader1.DataField = "NOMICCDEP";
            this.groupHeader1.Height = 0.15625F;
            this.groupHeader1.Name = "groupHeader1";
            // 
            // txtCCDesc
            // 
            this.txtCCDesc.Height = 0.14F;
            this.txtCCDesc.Left = 1.323F;
            this.txtCCDesc.Name = "txtCCDesc";
            this.txtCCDesc.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: none";
            this.txtCCDesc.Text = null;
            this.txtCCDesc.Top = 0F;
            this.txtCCDesc.Width = 5.695F;
            // 
            // txtPuestoNombre
            // 
            this.txtPuestoNombre.Height = 0.14F;
            this.txtPuestoNombre.Left = 6.08F;
            this.txtPuestoNombre.Name = "txtPuestoNombre";
            this.txtPuestoNombre.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none";
            this.txtPuestoNombre.Text = null;
            this.txtPuestoNombre.Top = 0.07F;
            this.txtPuestoNombre.Width = 0.9379998F;
            // 
            // groupFooter1
            // 
            this.groupFooter1.ColumnLayout = false;
            this.groupFooter1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtPerNomD,
            this.txtEmpD,
            this.txtDedNomD,
            this.txtPerCveD,
            this.txtPerUniD,
            this.txtPerImpoD,
            this.txtDedCveD,
            this.label22,
            this.txtDedUniD,
            this.txtDedImpoD,
            this.label27,
            this.txtPerTotalD,
            this.label28,
            this.txtDedTotalD,
            this.label29,
            this.txtNetoTotalD,
            this.txtProvCveD,
            this.txtProvDescD,
            this.txtProvImpoD,
            this.label32,
            this.txtTotalProvD});
            this.groupFooter1.Height = 0.9300834F;
            this.groupFooter1.Name = "groupFooter1";
            this.groupFooter1.Format += new System.EventHandler(this.groupFooter1_Format);
            // 
            // txtPerNomD
            // 
            this.txtPerNomD.CanShrink = true;
            this.txtPerNomD.Height = 0.14F;
            this.txtPerNomD.Left = 0.318F;
            this.txtPerNomD.Name = "txtPerNomD";
            this.txtPerNomD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: left; text-decoration: none";
            this.txtPerNomD.Text = null;
            this.txtPerNomD.Top = 0.183F;
            this.txtPerNomD.Width = 1.972F;
            // 
            // txtEmpD
            // 
            this.txtEmpD.Height = 0.14F;
            this.txtEmpD.Left = 2.327F;
            this.txtEmpD.Name = "txtEmpD";
            this.txtEmpD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: left; text-decoration: none";
            this.txtEmpD.Text = null;
            this.txtEmpD.Top = 1.192093E-07F;
            this.txtEmpD.Width = 0.938F;
            // 
            // txtDedNomD
            // 
            this.txtDedNomD.CanShrink = true;
            this.txtDedNomD.Height = 0.14F;
            this.txtDedNomD.Left = 4.631F;
            this.txtDedNomD.Name = "txtDedNomD";
            this.txtDedNomD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-decoration: none";
            this.txtDedNomD.Text = null;
            this.txtDedNomD.Top = 0.183F;
            this.txtDedNomD.Width = 1.958001F;
            // 
            // txtPerCveD
            // 
            this.txtPerCveD.Height = 0.14F;
            this.txtPerCveD.Left = 0F;
            this.txtPerCveD.Name = "txtPerCveD";
            this.txtPerCveD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerCveD.Text = null;
            this.txtPerCveD.Top = 0.183F;
            this.txtPerCveD.Width = 0.249F;
            // 
            // txtPerUniD
            // 
            this.txtPerUniD.Height = 0.14F;
            this.txtPerUniD.Left = 2.327F;
            this.txtPerUniD.Name = "txtPerUniD";
            this.txtPerUniD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerUniD.Text = null;
            this.txtPerUniD.Top = 0.1830001F;
            this.txtPerUniD.Width = 0.938F;
            // 
            // txtPerImpoD
            // 
            this.txtPerImpoD.Height = 0.14F;
            this.txtPerImpoD.Left = 3.302F;
            this.txtPerImpoD.Name = "txtPerImpoD";
            this.txtPerImpoD.OutputFormat = resources.GetString("txtPerImpoD.OutputFormat");
            this.txtPerImpoD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtPerImpoD.Text = null;
            this.txtPerImpoD.Top = 0.183F;
            this.txtPerImpoD.Width = 0.9980004F;
            // 
            // txtDedCveD
            // 
            this.txtDedCveD.Height = 0.14F;
            this.txtDedCveD.Left = 4.331F;
            this.txtDedCveD.Name = "txtDedCveD";
            this.txtDedCveD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedCveD.Text = null;
            this.txtDedCveD.Top = 0.183F;
            this.txtDedCveD.Width = 0.249F;
            // 
            // label22
            // 
            this.label22.Height = 0.14F;
            this.label22.HyperLink = null;
            this.label22.Left = 0.318F;
            this.label22.Name = "label22";
            this.label22.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label22.Text = "Total Depto No. Empleados :\r\n";
            this.label22.Top = 0F;
            this.label22.Width = 1.972F;
            // 
            // txtDedUniD
            // 
            this.txtDedUniD.Height = 0.14F;
            this.txtDedUniD.Left = 6.645F;
            this.txtDedUniD.Name = "txtDedUniD";
            this.txtDedUniD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedUniD.Text = null;
            this.txtDedUniD.Top = 0.183F;
            this.txtDedUniD.Width = 0.8109999F;
            // 
            // txtDedImpoD
            // 
            this.txtDedImpoD.Height = 0.14F;
            this.txtDedImpoD.Left = 7.506001F;
            this.txtDedImpoD.Name = "txtDedImpoD";
            this.txtDedImpoD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtDedImpoD.Text = null;
            this.txtDedImpoD.Top = 0.183F;
            this.txtDedImpoD.Width = 0.938F;
            // 
            // label27
            // 
            this.label27.Height = 0.14F;
            this.label27.HyperLink = null;
            this.label27.Left = 0.318F;
            this.label27.Name = "label27";
            this.label27.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label27.Text = "Suma Percepciones";
            this.label27.Top = 0.363F;
            this.label27.Width = 1.972F;
            // 
            // txtPerTotalD
            // 
            this.txtPerTotalD.Height = 0.14F;
            this.txtPerTotalD.Left = 3.302F;
            this.txtPerTotalD.Name = "txtPerTotalD";
            this.txtPerTotalD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtPerTotalD.Text = null;
            this.txtPerTotalD.Top = 0.363F;
            this.txtPerTotalD.Width = 0.9980004F;
            // 
            // label28
            // 
            this.label28.Height = 0.14F;
            this.label28.HyperLink = null;
            this.label28.Left = 4.28F;
            this.label28.Name = "label28";
            this.label28.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label28.Text = "Suma Deducciones";
            this.label28.Top = 0.363F;
            this.label28.Width = 1.254F;
            // 
            // txtDedTotalD
            // 
            this.txtDedTotalD.Height = 0.14F;
            this.txtDedTotalD.Left = 5.601F;
            this.txtDedTotalD.Name = "txtDedTotalD";
            this.txtDedTotalD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtDedTotalD.Text = null;
            this.txtDedTotalD.Top = 0.363F;
            this.txtDedTotalD.Width = 0.9379998F;
            // 
            // label29
            // 
            this.label29.Height = 0.14F;
            this.label29.HyperLink = null;
            this.label29.Left = 7.078001F;
            this.label29.Name = "label29";
            this.label29.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label29.Text = "Neto:";
            this.label29.Top = 0.363F;
            this.label29.Width = 0.3730001F;
            // 
            // txtNetoTotalD
            // 
            this.txtNetoTotalD.Height = 0.14F;
            this.txtNetoTotalD.Left = 7.506001F;
            this.txtNetoTotalD.Name = "txtNetoTotalD";
            this.txtNetoTotalD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtNetoTotalD.Text = null;
            this.txtNetoTotalD.Top = 0.363F;
            this.txtNetoTotalD.Width = 0.938F;
            // 
            // txtProvCveD
            // 
            this.txtProvCveD.Height = 0.14F;
            this.txtProvCveD.Left = 0F;
            this.txtProvCveD.Name = "txtProvCveD";
            this.txtProvCveD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtProvCveD.Text = null;
            this.txtProvCveD.Top = 0.553F;
            this.txtProvCveD.Width = 0.249F;
            // 
            // txtProvDescD
            // 
            this.txtProvDescD.CanShrink = true;
            this.txtProvDescD.Height = 0.14F;
            this.txtProvDescD.Left = 0.3179998F;
            this.txtProvDescD.Name = "txtProvDescD";
            this.txtProvDescD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: left; text-decoration: none";
            this.txtProvDescD.Text = null;
            this.txtProvDescD.Top = 0.553F;
            this.txtProvDescD.Width = 1.972F;
            // 
            // txtProvImpoD
            // 
            this.txtProvImpoD.Height = 0.14F;
            this.txtProvImpoD.Left = 3.302F;
            this.txtProvImpoD.Name = "txtProvImpoD";
            this.txtProvImpoD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtProvImpoD.Text = null;
            this.txtProvImpoD.Top = 0.553F;
            this.txtProvImpoD.Width = 0.9980004F;
            // 
            // label32
            // 
            this.label32.Height = 0.14F;
            this.label32.HyperLink = null;
            this.label32.Left = 0.318F;
            this.label32.Name = "label32";
            this.label32.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label32.Text = "Suma Provisiones";
            this.label32.Top = 0.7600001F;
            this.label32.Width = 1.972F;
            // 
            // txtTotalProvD
            // 
            this.txtTotalProvD.Height = 0.14F;
            this.txtTotalProvD.Left = 3.302F;
            this.txtTotalProvD.Name = "txtTotalProvD";
            this.txtTotalProvD.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtTotalProvD.Text = null;
            this.txtTotalProvD.Top = 0.7600002F;
            this.txtTotalProvD.Width = 0.9980004F;
            // 
            // label20
            // 
            this.label20.Height = 0.14F;
            this.label20.HyperLink = null;
            this.label20.Left = 4.28F;
            this.label20.Name = "label20";
            this.label20.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; ddo-char-set: 0";
            this.label20.Text = "Suma Deducciones";
            this.label20.Top = 0.053F;
            this.label20.Width = 1.254F;
            // 
            // txtTotDed
            // 
            this.txtTotDed.Height = 0.14F;
            this.txtTotDed.Left = 6.08F;
            this.txtTotDed.Name = "txtTotDed";
            this.txtTotDed.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtTotDed.Text = null;
            this.txtTotDed.Top = 0.053F;
            this.txtTotDed.Width = 0.9379998F;
            // 
            // groupHeader3
            // 
            this.groupHeader3.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.txtNombre,
            this.txtEmpCve,
            this.txtPuestoCve,
            this.txtPuestoNombre,
            this.txtNomCve1,
            this.txtCc1,
            this.txtDp1});
            this.groupHeader3.DataField = "ATRABID";
            this.groupHeader3.Height = 0.21875F;
            this.groupHeader3.Name = "groupHeader3";
            // 
            // txtNomCve1
            // 
            this.txtNomCve1.DataField = "NNOMI";
            this.txtNomCve1.Height = 0.14F;
            this.txtNomCve1.Left = 0.01F;
            this.txtNomCve1.Name = "txtNomCve1";
            this.txtNomCve1.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-decoration: none";
            this.txtNomCve1.Text = "2100";
            this.txtNomCve1.Top = 0.07F;
            this.txtNomCve1.Width = 0.329F;
            // 
            // txtCc1
            // 
            this.txtCc1.DataField = "NCCTO";
            this.txtCc1.Height = 0.14F;
            this.txtCc1.Left = 0.339F;
            this.txtCc1.Name = "txtCc1";
            this.txtCc1.OutputFormat = resources.GetString("txtCc1.OutputFormat");
            this.txtCc1.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none";
            this.txtCc1.Text = "01";
            this.txtCc1.Top = 0.07F;
            this.txtCc1.Width = 0.231F;
            // 
            // txtDp1
            // 
            this.txtDp1.DataField = "NDEP";
            this.txtDp1.Height = 0.14F;
            this.txtDp1.Left = 0.596F;
            this.txtDp1.Name = "txtDp1";
            this.txtDp1.OutputFormat = resources.GetString("txtDp1.OutputFormat");
            this.txtDp1.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none";
            this.txtDp1.Text = "99";
            this.txtDp1.Top = 0.07F;
            this.txtDp1.Width = 0.231F;
            // 
            // groupFooter3
            // 
            this.groupFooter3.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.label20,
            this.label9,
            this.txtTotDed,
            this.txtTotPer,
            this.label23,
            this.txtNeto,
            this.txtProvCve,
            this.txtProvDesc,
            this.txtProvImpo,
            this.label31,
            this.txtTotalPer});
            this.groupFooter3.Height = 0.5820833F;
            this.groupFooter3.Name = "groupFooter3";
            this.groupFooter3.Format += new System.EventHandler(this.groupFooter3_Format);
            // 
            // txtTotPer
            // 
            this.txtTotPer.Height = 0.14F;
            this.txtTotPer.Left = 2.327F;
            this.txtTotPer.Name = "txtTotPer";
            this.txtTotPer.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtTotPer.Text = null;
            this.txtTotPer.Top = 0.05300012F;
            this.txtTotPer.Width = 0.938F;
            // 
            // label23
            // 
            this.label23.Height = 0.14F;
            this.label23.HyperLink = null;
            this.label23.Left = 7.078001F;
            this.label23.Name = "label23";
            this.label23.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label23.Text = "Neto:";
            this.label23.Top = 0.053F;
            this.label23.Width = 0.3730001F;
            // 
            // txtNeto
            // 
            this.txtNeto.Height = 0.14F;
            this.txtNeto.Left = 7.506001F;
            this.txtNeto.Name = "txtNeto";
            this.txtNeto.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtNeto.Text = null;
            this.txtNeto.Top = 0.053F;
            this.txtNeto.Width = 0.938F;
            // 
            // txtProvCve
            // 
            this.txtProvCve.Height = 0.14F;
            this.txtProvCve.Left = 2.384186E-07F;
            this.txtProvCve.Name = "txtProvCve";
            this.txtProvCve.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtProvCve.Text = null;
            this.txtProvCve.Top = 0.253F;
            this.txtProvCve.Width = 0.249F;
            // 
            // txtProvDesc
            // 
            this.txtProvDesc.CanShrink = true;
            this.txtProvDesc.Height = 0.14F;
            this.txtProvDesc.Left = 0.318F;
            this.txtProvDesc.Name = "txtProvDesc";
            this.txtProvDesc.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: left; text-decoration: none";
            this.txtProvDesc.Top = 0.253F;
            this.txtProvDesc.Width = 1.972F;
            // 
            // txtProvImpo
            // 
            this.txtProvImpo.Height = 0.14F;
            this.txtProvImpo.Left = 2.327F;
            this.txtProvImpo.Name = "txtProvImpo";
            this.txtProvImpo.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: normal; text-align: right; text-decoration: none";
            this.txtProvImpo.Text = null;
            this.txtProvImpo.Top = 0.2530001F;
            this.txtProvImpo.Width = 0.938F;
            // 
            // label31
            // 
            this.label31.Height = 0.14F;
            this.label31.HyperLink = null;
            this.label31.Left = 0.318F;
            this.label31.Name = "label31";
            this.label31.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.label31.Text = "Suma Provisiones";
            this.label31.Top = 0.423F;
            this.label31.Width = 1.972F;
            // 
            // txtTotalPer
            // 
            this.txtTotalPer.Height = 0.14F;
            this.txtTotalPer.Left = 2.327F;
            this.txtTotalPer.Name = "txtTotalPer";
            this.txtTotalPer.Style = "font-family: Courier New; font-size: 8.25pt; font-weight: bold; text-align: right; text-decoration: none; ddo-char-set: 0";
            this.txtTotalPer.Text = "9,999,999.00";
            this.txtTotalPer.Top = 0.4230001F;
            this.txtTotalPer.Width = 0.938F;
            // 
            // rptRelacionNomina
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.666667F;
            this.ScriptLanguage = "VB.NET";
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader2);
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.groupHeader3);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter3);
            this.Sections.Add(this.groupFooter1);
            this.Sections.Add(this.groupFooter2);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; ddo-char-set: 186", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.rptRelacionNomina_FetchData);
            this.DataInitialize += new System.EventHandler(this.rptRelacionNomina_DataInitialize);
            ((System.ComponentModel.ISupportInitialize)(this.txtPerCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerNom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedNom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedUni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedImpo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedNomT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerNomT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerCveT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUniT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpoT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedCveT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedUniT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedImpoT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPuestoCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetoTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvCveT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvDescT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvImpoT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCCDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPuestoNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerNomD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmpD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedNomD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerCveD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerUniD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerImpoD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedCveD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedUniD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedImpoD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerTotalD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDedTotalD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetoTotalD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvCveD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvDescD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvImpoD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalProvD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotDed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCve1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNeto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvImpo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
