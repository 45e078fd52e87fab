namespace RenreRix.Data.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Labels {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Labels() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("RenreRix.Data.Resources.Labels", typeof(Labels).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string about_company_address {
            get {
                return ResourceManager.GetString("about_company_address", resourceCulture);
            }
        }
        
        public static string about_company_email {
            get {
                return ResourceManager.GetString("about_company_email", resourceCulture);
            }
        }
        
        public static string about_company_name {
            get {
                return ResourceManager.GetString("about_company_name", resourceCulture);
            }
        }
        
        public static string about_company_phone {
            get {
                return ResourceManager.GetString("about_company_phone", resourceCulture);
            }
        }
        
        public static string attachment_delete_completed {
            get {
                return ResourceManager.GetString("attachment_delete_completed", resourceCulture);
            }
        }
        
        public static string attachment_select {
            get {
                return ResourceManager.GetString("attachment_select", resourceCulture);
            }
        }
        
        public static string attachment_select_completed {
            get {
                return ResourceManager.GetString("attachment_select_completed", resourceCulture);
            }
        }
        
        public static string attachment_show {
            get {
                return ResourceManager.GetString("attachment_show", resourceCulture);
            }
        }
        
        public static string attachment_takephoto {
            get {
                return ResourceManager.GetString("attachment_takephoto", resourceCulture);
            }
        }
        
        public static string attachment_type_document {
            get {
                return ResourceManager.GetString("attachment_type_document", resourceCulture);
            }
        }
        
        public static string attachment_type_gallery {
            get {
                return ResourceManager.GetString("attachment_type_gallery", resourceCulture);
            }
        }
        
        public static string attachment_type_photo {
            get {
                return ResourceManager.GetString("attachment_type_photo", resourceCulture);
            }
        }
        
        public static string attachment_type_selector {
            get {
                return ResourceManager.GetString("attachment_type_selector", resourceCulture);
            }
        }
        
        public static string company_logo_change_button {
            get {
                return ResourceManager.GetString("company_logo_change_button", resourceCulture);
            }
        }
        
        public static string company_logo_delete {
            get {
                return ResourceManager.GetString("company_logo_delete", resourceCulture);
            }
        }
        
        public static string company_logo_deleted {
            get {
                return ResourceManager.GetString("company_logo_deleted", resourceCulture);
            }
        }
        
        public static string company_logo_remove_button {
            get {
                return ResourceManager.GetString("company_logo_remove_button", resourceCulture);
            }
        }
        
        public static string company_logo_select_button {
            get {
                return ResourceManager.GetString("company_logo_select_button", resourceCulture);
            }
        }
        
        public static string entity_cancel_edit_query {
            get {
                return ResourceManager.GetString("entity_cancel_edit_query", resourceCulture);
            }
        }

        public static string entity_validation_error_compulsory_certification_scheme {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_certification_scheme", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_electriccalnonelectrical {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_electriccalnonelectrical", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_equipment_id {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_equipment_id", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_exindustry {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_exindustry", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_facility {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_facility", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_grade_of_inspection {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_grade_of_inspection", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_project_id {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_project_id", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_project_name {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_project_name", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_prot_tech {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_prot_tech", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_question {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_question", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_sub_prot_tech {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_sub_prot_tech", resourceCulture);
            }
        }
        
        public static string entity_validation_error_compulsory_workpack_id {
            get {
                return ResourceManager.GetString("entity_validation_error_compulsory_workpack_id", resourceCulture);
            }
        }
        
        public static string entity_validation_error_equipment_id_duplicated {
            get {
                return ResourceManager.GetString("entity_validation_error_equipment_id_duplicated", resourceCulture);
            }
        }
        
        public static string entity_validation_error_inspection_id_duplicated {
            get {
                return ResourceManager.GetString("entity_validation_error_inspection_id_duplicated", resourceCulture);
            }
        }
        
        public static string entity_validation_error_merge_id_duplicated {
            get {
                return ResourceManager.GetString("entity_validation_error_merge_id_duplicated", resourceCulture);
            }
        }
        
        public static string entity_validation_error_project_id_duplicated {
            get {
                return ResourceManager.GetString("entity_validation_error_project_id_duplicated", resourceCulture);
            }
        }
        
        public static string entity_validation_error_question_duplicated {
            get {
                return ResourceManager.GetString("entity_validation_error_question_duplicated", resourceCulture);
            }
        }
        
        public static string entity_validation_error_workpack_duedate {
            get {
                return ResourceManager.GetString("entity_validation_error_workpack_duedate", resourceCulture);
            }
        }
        
        public static string entity_validation_error_workpack_id_duplicated {
            get {
                return ResourceManager.GetString("entity_validation_error_workpack_id_duplicated", resourceCulture);
            }
        }
        
        public static string entity_validation_error_year_1900 {
            get {
                return ResourceManager.GetString("entity_validation_error_year_1900", resourceCulture);
            }
        }
        
        public static string entity_validation_warning_atex_mining {
            get {
                return ResourceManager.GetString("entity_validation_warning_atex_mining", resourceCulture);
            }
        }
        
        public static string entity_validation_warning_epl {
            get {
                return ResourceManager.GetString("entity_validation_warning_epl", resourceCulture);
            }
        }
        
        public static string entity_validation_warning_equipmentgasgroup {
            get {
                return ResourceManager.GetString("entity_validation_warning_equipmentgasgroup", resourceCulture);
            }
        }
        
        public static string entity_validation_warning_workpackareaclassification {
            get {
                return ResourceManager.GetString("entity_validation_warning_workpackareaclassification", resourceCulture);
            }
        }
        
        public static string eq_validation_electical {
            get {
                return ResourceManager.GetString("eq_validation_electical", resourceCulture);
            }
        }
        
        public static string eq_validation_gasanddust {
            get {
                return ResourceManager.GetString("eq_validation_gasanddust", resourceCulture);
            }
        }
        
        public static string equipment_access {
            get {
                return ResourceManager.GetString("equipment_access", resourceCulture);
            }
        }
        
        public static string equipment_ambient_temperature {
            get {
                return ResourceManager.GetString("equipment_ambient_temperature", resourceCulture);
            }
        }
        
        public static string equipment_assembly {
            get {
                return ResourceManager.GetString("equipment_assembly", resourceCulture);
            }
        }
        
        public static string equipment_assembly_question {
            get {
                return ResourceManager.GetString("equipment_assembly_question", resourceCulture);
            }
        }
        
        public static string equipment_associated_apparatus {
            get {
                return ResourceManager.GetString("equipment_associated_apparatus", resourceCulture);
            }
        }
        
        public static string equipment_associated_apparatus_question {
            get {
                return ResourceManager.GetString("equipment_associated_apparatus_question", resourceCulture);
            }
        }
        
        public static string equipment_associated_protection_technique {
            get {
                return ResourceManager.GetString("equipment_associated_protection_technique", resourceCulture);
            }
        }
        
        public static string equipment_attachments {
            get {
                return ResourceManager.GetString("equipment_attachments", resourceCulture);
            }
        }
        
        public static string equipment_barcodeorrfid {
            get {
                return ResourceManager.GetString("equipment_barcodeorrfid", resourceCulture);
            }
        }
        
        public static string equipment_category {
            get {
                return ResourceManager.GetString("equipment_category", resourceCulture);
            }
        }
        
        public static string equipment_create {
            get {
                return ResourceManager.GetString("equipment_create", resourceCulture);
            }
        }
        
        public static string equipment_create_subequipment {
            get {
                return ResourceManager.GetString("equipment_create_subequipment", resourceCulture);
            }
        }
        
        public static string equipment_createnew {
            get {
                return ResourceManager.GetString("equipment_createnew", resourceCulture);
            }
        }
        
        public static string equipment_delete {
            get {
                return ResourceManager.GetString("equipment_delete", resourceCulture);
            }
        }
        
        public static string equipment_delete_completed {
            get {
                return ResourceManager.GetString("equipment_delete_completed", resourceCulture);
            }
        }
        
        public static string equipment_description {
            get {
                return ResourceManager.GetString("equipment_description", resourceCulture);
            }
        }
        
        public static string equipment_description_other {
            get {
                return ResourceManager.GetString("equipment_description_other", resourceCulture);
            }
        }
        
        public static string equipment_description_prefilter {
            get {
                return ResourceManager.GetString("equipment_description_prefilter", resourceCulture);
            }
        }
        
        public static string equipment_details {
            get {
                return ResourceManager.GetString("equipment_details", resourceCulture);
            }
        }
        
        public static string equipment_details_inspection_query_advanced {
            get {
                return ResourceManager.GetString("equipment_details_inspection_query_advanced", resourceCulture);
            }
        }
        
        public static string equipment_details_inspection_query_guided {
            get {
                return ResourceManager.GetString("equipment_details_inspection_query_guided", resourceCulture);
            }
        }
        
        public static string equipment_details_inspection_query_title {
            get {
                return ResourceManager.GetString("equipment_details_inspection_query_title", resourceCulture);
            }
        }
        
        public static string equipment_details_inspectionhistory {
            get {
                return ResourceManager.GetString("equipment_details_inspectionhistory", resourceCulture);
            }
        }
        
        public static string equipment_details_move_to_root {
            get {
                return ResourceManager.GetString("equipment_details_move_to_root", resourceCulture);
            }
        }
        
        public static string equipment_details_move_to_root_success {
            get {
                return ResourceManager.GetString("equipment_details_move_to_root_success", resourceCulture);
            }
        }
        
        public static string equipment_details_startnewinspection {
            get {
                return ResourceManager.GetString("equipment_details_startnewinspection", resourceCulture);
            }
        }
        
        public static string equipment_duedate {
            get {
                return ResourceManager.GetString("equipment_duedate", resourceCulture);
            }
        }
        
        public static string equipment_epl {
            get {
                return ResourceManager.GetString("equipment_epl", resourceCulture);
            }
        }
        
        public static string equipment_equipment_dust_group {
            get {
                return ResourceManager.GetString("equipment_equipment_dust_group", resourceCulture);
            }
        }
        
        public static string equipment_equipment_gas_group {
            get {
                return ResourceManager.GetString("equipment_equipment_gas_group", resourceCulture);
            }
        }
        
        public static string equipment_equipment_gasdust_group {
            get {
                return ResourceManager.GetString("equipment_equipment_gasdust_group", resourceCulture);
            }
        }
        
        public static string equipment_equipment_id {
            get {
                return ResourceManager.GetString("equipment_equipment_id", resourceCulture);
            }
        }
        
        public static string equipment_equipment_protection_tech {
            get {
                return ResourceManager.GetString("equipment_equipment_protection_tech", resourceCulture);
            }
        }
        
        public static string equipment_equipment_temperature_rating_dusts {
            get {
                return ResourceManager.GetString("equipment_equipment_temperature_rating_dusts", resourceCulture);
            }
        }
        
        public static string equipment_equipment_temperature_rating_gases {
            get {
                return ResourceManager.GetString("equipment_equipment_temperature_rating_gases", resourceCulture);
            }
        }
        
        public static string equipment_ex_certification_authority {
            get {
                return ResourceManager.GetString("equipment_ex_certification_authority", resourceCulture);
            }
        }
        
        public static string equipment_ex_certification_no {
            get {
                return ResourceManager.GetString("equipment_ex_certification_no", resourceCulture);
            }
        }
        
        public static string equipment_ex_certification_scheme {
            get {
                return ResourceManager.GetString("equipment_ex_certification_scheme", resourceCulture);
            }
        }
        
        public static string equipment_ex_marking {
            get {
                return ResourceManager.GetString("equipment_ex_marking", resourceCulture);
            }
        }
        
        public static string equipment_ex_type {
            get {
                return ResourceManager.GetString("equipment_ex_type", resourceCulture);
            }
        }
        
        public static string equipment_exindustry {
            get {
                return ResourceManager.GetString("equipment_exindustry", resourceCulture);
            }
        }
        
        public static string equipment_group {
            get {
                return ResourceManager.GetString("equipment_group", resourceCulture);
            }
        }
        
        public static string equipment_hasfailedsubequipment {
            get {
                return ResourceManager.GetString("equipment_hasfailedsubequipment", resourceCulture);
            }
        }
        
        public static string equipment_header_insulation_resistance_test {
            get {
                return ResourceManager.GetString("equipment_header_insulation_resistance_test", resourceCulture);
            }
        }
        
        public static string equipment_header_motors {
            get {
                return ResourceManager.GetString("equipment_header_motors", resourceCulture);
            }
        }
        
        public static string equipment_header_safety_barrier {
            get {
                return ResourceManager.GetString("equipment_header_safety_barrier", resourceCulture);
            }
        }
        
        public static string equipment_header_winding_resistance_test {
            get {
                return ResourceManager.GetString("equipment_header_winding_resistance_test", resourceCulture);
            }
        }
        
        public static string equipment_inform_additional_questions {
            get {
                return ResourceManager.GetString("equipment_inform_additional_questions", resourceCulture);
            }
        }
        
        public static string equipment_inspection_questions {
            get {
                return ResourceManager.GetString("equipment_inspection_questions", resourceCulture);
            }
        }
        
        public static string equipment_ip_ratings {
            get {
                return ResourceManager.GetString("equipment_ip_ratings", resourceCulture);
            }
        }
        
        public static string equipment_itr_preview {
            get {
                return ResourceManager.GetString("equipment_itr_preview", resourceCulture);
            }
        }
        
        public static string equipment_location {
            get {
                return ResourceManager.GetString("equipment_location", resourceCulture);
            }
        }
        
        public static string equipment_manufacturer {
            get {
                return ResourceManager.GetString("equipment_manufacturer", resourceCulture);
            }
        }
        
        public static string equipment_model_type {
            get {
                return ResourceManager.GetString("equipment_model_type", resourceCulture);
            }
        }
        
        public static string equipment_motor_be {
            get {
                return ResourceManager.GetString("equipment_motor_be", resourceCulture);
            }
        }
        
        public static string equipment_motor_br {
            get {
                return ResourceManager.GetString("equipment_motor_br", resourceCulture);
            }
        }
        
        public static string equipment_motor_current {
            get {
                return ResourceManager.GetString("equipment_motor_current", resourceCulture);
            }
        }
        
        public static string equipment_motor_overload {
            get {
                return ResourceManager.GetString("equipment_motor_overload", resourceCulture);
            }
        }
        
        public static string equipment_motor_power {
            get {
                return ResourceManager.GetString("equipment_motor_power", resourceCulture);
            }
        }
        
        public static string equipment_motor_re {
            get {
                return ResourceManager.GetString("equipment_motor_re", resourceCulture);
            }
        }
        
        public static string equipment_motor_rw {
            get {
                return ResourceManager.GetString("equipment_motor_rw", resourceCulture);
            }
        }
        
        public static string equipment_motor_speed {
            get {
                return ResourceManager.GetString("equipment_motor_speed", resourceCulture);
            }
        }
        
        public static string equipment_motor_voltage {
            get {
                return ResourceManager.GetString("equipment_motor_voltage", resourceCulture);
            }
        }
        
        public static string equipment_motor_wb {
            get {
                return ResourceManager.GetString("equipment_motor_wb", resourceCulture);
            }
        }
        
        public static string equipment_motor_we {
            get {
                return ResourceManager.GetString("equipment_motor_we", resourceCulture);
            }
        }
        
        public static string equipment_photos {
            get {
                return ResourceManager.GetString("equipment_photos", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_cabinet_number {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_cabinet_number", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_ex_cert {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_ex_cert", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_ex_protection {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_ex_protection", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_is_calc_doc {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_is_calc_doc", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_loop_dwg {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_loop_dwg", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_make {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_make", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_model {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_model", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_other {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_other", resourceCulture);
            }
        }
        
        public static string equipment_safety_barrier_type {
            get {
                return ResourceManager.GetString("equipment_safety_barrier_type", resourceCulture);
            }
        }
        
        public static string equipment_safety_category {
            get {
                return ResourceManager.GetString("equipment_safety_category", resourceCulture);
            }
        }
        
        public static string equipment_save_completed {
            get {
                return ResourceManager.GetString("equipment_save_completed", resourceCulture);
            }
        }
        
        public static string equipment_selector_popup_details {
            get {
                return ResourceManager.GetString("equipment_selector_popup_details", resourceCulture);
            }
        }
        
        public static string equipment_selector_popup_title {
            get {
                return ResourceManager.GetString("equipment_selector_popup_title", resourceCulture);
            }
        }
        
        public static string equipment_serial_batch_no {
            get {
                return ResourceManager.GetString("equipment_serial_batch_no", resourceCulture);
            }
        }
        
        public static string equipment_sub_equipment_epl {
            get {
                return ResourceManager.GetString("equipment_sub_equipment_epl", resourceCulture);
            }
        }
        
        public static string equipment_sub_equipment_gas_group {
            get {
                return ResourceManager.GetString("equipment_sub_equipment_gas_group", resourceCulture);
            }
        }
        
        public static string equipment_sub_equipment_temp_rating {
            get {
                return ResourceManager.GetString("equipment_sub_equipment_temp_rating", resourceCulture);
            }
        }
        
        public static string equipment_sub_equipments {
            get {
                return ResourceManager.GetString("equipment_sub_equipments", resourceCulture);
            }
        }
        
        public static string equipment_subequipment_protection_tech {
            get {
                return ResourceManager.GetString("equipment_subequipment_protection_tech", resourceCulture);
            }
        }
        
        public static string equipment_supporting_documentation {
            get {
                return ResourceManager.GetString("equipment_supporting_documentation", resourceCulture);
            }
        }
        
        public static string equipment_title {
            get {
                return ResourceManager.GetString("equipment_title", resourceCulture);
            }
        }
        
        public static string equipment_title_format {
            get {
                return ResourceManager.GetString("equipment_title_format", resourceCulture);
            }
        }
        
        public static string equipment_type_of_ex_equipment {
            get {
                return ResourceManager.GetString("equipment_type_of_ex_equipment", resourceCulture);
            }
        }
        
        public static string equipment_type_of_facility {
            get {
                return ResourceManager.GetString("equipment_type_of_facility", resourceCulture);
            }
        }
        
        public static string equipment_u_ex_component {
            get {
                return ResourceManager.GetString("equipment_u_ex_component", resourceCulture);
            }
        }
        
        public static string equipment_warning_exindustry_incompatible {
            get {
                return ResourceManager.GetString("equipment_warning_exindustry_incompatible", resourceCulture);
            }
        }
        
        public static string equipment_warning_temp_class_incompatible {
            get {
                return ResourceManager.GetString("equipment_warning_temp_class_incompatible", resourceCulture);
            }
        }
        
        public static string equipment_x_conditions_of_use {
            get {
                return ResourceManager.GetString("equipment_x_conditions_of_use", resourceCulture);
            }
        }
        
        public static string equipment_year_of_manufacture {
            get {
                return ResourceManager.GetString("equipment_year_of_manufacture", resourceCulture);
            }
        }
        
        public static string EquipmentDisplayedColumnType_BarcodeOrRfid {
            get {
                return ResourceManager.GetString("EquipmentDisplayedColumnType.BarcodeOrRfid", resourceCulture);
            }
        }
        
        public static string EquipmentDisplayedColumnType_Manufacturer {
            get {
                return ResourceManager.GetString("EquipmentDisplayedColumnType.Manufacturer", resourceCulture);
            }
        }
        
        public static string EquipmentDisplayedColumnType_MergeId {
            get {
                return ResourceManager.GetString("EquipmentDisplayedColumnType.MergeId", resourceCulture);
            }
        }
        
        public static string EquipmentDisplayedColumnType_ModelType {
            get {
                return ResourceManager.GetString("EquipmentDisplayedColumnType.ModelType", resourceCulture);
            }
        }
        
        public static string EquipmentFilterType_All {
            get {
                return ResourceManager.GetString("EquipmentFilterType.All", resourceCulture);
            }
        }
        
        public static string EquipmentFilterType_InspectionFailed {
            get {
                return ResourceManager.GetString("EquipmentFilterType.InspectionFailed", resourceCulture);
            }
        }
        
        public static string EquipmentFilterType_InspectionOk {
            get {
                return ResourceManager.GetString("EquipmentFilterType.InspectionOk", resourceCulture);
            }
        }
        
        public static string EquipmentFilterType_InspectionOpen {
            get {
                return ResourceManager.GetString("EquipmentFilterType.InspectionOpen", resourceCulture);
            }
        }
        
        public static string EquipmentFilterType_NotInspected {
            get {
                return ResourceManager.GetString("EquipmentFilterType.NotInspected", resourceCulture);
            }
        }
        
        public static string equipments_column_filter {
            get {
                return ResourceManager.GetString("equipments_column_filter", resourceCulture);
            }
        }
        
        public static string equipments_create_sub_equipment {
            get {
                return ResourceManager.GetString("equipments_create_sub_equipment", resourceCulture);
            }
        }
        
        public static string equipments_displayed_column {
            get {
                return ResourceManager.GetString("equipments_displayed_column", resourceCulture);
            }
        }
        
        public static string equipments_filters {
            get {
                return ResourceManager.GetString("equipments_filters", resourceCulture);
            }
        }
        
        public static string equipments_list {
            get {
                return ResourceManager.GetString("equipments_list", resourceCulture);
            }
        }
        
        public static string equipments_move_equipment {
            get {
                return ResourceManager.GetString("equipments_move_equipment", resourceCulture);
            }
        }
        
        public static string equipments_startfirst {
            get {
                return ResourceManager.GetString("equipments_startfirst", resourceCulture);
            }
        }
        
        public static string equipments_title {
            get {
                return ResourceManager.GetString("equipments_title", resourceCulture);
            }
        }
        
        public static string error_excel_export {
            get {
                return ResourceManager.GetString("error_excel_export", resourceCulture);
            }
        }
        
        public static string error_excel_import {
            get {
                return ResourceManager.GetString("error_excel_import", resourceCulture);
            }
        }
        
        public static string FacilityType_Existing {
            get {
                return ResourceManager.GetString("FacilityType.Existing", resourceCulture);
            }
        }
        
        public static string FacilityType_New {
            get {
                return ResourceManager.GetString("FacilityType.New", resourceCulture);
            }
        }
        
        public static string general_cancel {
            get {
                return ResourceManager.GetString("general_cancel", resourceCulture);
            }
        }
        
        public static string general_collapse {
            get {
                return ResourceManager.GetString("general_collapse", resourceCulture);
            }
        }
        
        public static string general_emptyview {
            get {
                return ResourceManager.GetString("general_emptyview", resourceCulture);
            }
        }
        
        public static string general_entity_location_format {
            get {
                return ResourceManager.GetString("general_entity_location_format", resourceCulture);
            }
        }
        
        public static string general_entity_location_not_set {
            get {
                return ResourceManager.GetString("general_entity_location_not_set", resourceCulture);
            }
        }
        
        public static string general_equipment_save_edit {
            get {
                return ResourceManager.GetString("general_equipment_save_edit", resourceCulture);
            }
        }
        
        public static string general_equipment_save_new {
            get {
                return ResourceManager.GetString("general_equipment_save_new", resourceCulture);
            }
        }
        
        public static string general_error {
            get {
                return ResourceManager.GetString("general_error", resourceCulture);
            }
        }
        
        public static string general_error_delete {
            get {
                return ResourceManager.GetString("general_error_delete", resourceCulture);
            }
        }
        
        public static string general_error_delete_attachment {
            get {
                return ResourceManager.GetString("general_error_delete_attachment", resourceCulture);
            }
        }
        
        public static string general_error_delete_photo {
            get {
                return ResourceManager.GetString("general_error_delete_photo", resourceCulture);
            }
        }
        
        public static string general_error_header {
            get {
                return ResourceManager.GetString("general_error_header", resourceCulture);
            }
        }
        
        public static string general_error_list_refresh {
            get {
                return ResourceManager.GetString("general_error_list_refresh", resourceCulture);
            }
        }
        
        public static string general_error_location_cannot_be_determined {
            get {
                return ResourceManager.GetString("general_error_location_cannot_be_determined", resourceCulture);
            }
        }
        
        public static string general_error_save {
            get {
                return ResourceManager.GetString("general_error_save", resourceCulture);
            }
        }
        
        public static string general_error_search {
            get {
                return ResourceManager.GetString("general_error_search", resourceCulture);
            }
        }
        
        public static string general_error_select_attachment {
            get {
                return ResourceManager.GetString("general_error_select_attachment", resourceCulture);
            }
        }
        
        public static string general_error_select_photo {
            get {
                return ResourceManager.GetString("general_error_select_photo", resourceCulture);
            }
        }
        
        public static string general_error_show_attachment {
            get {
                return ResourceManager.GetString("general_error_show_attachment", resourceCulture);
            }
        }
        
        public static string general_error_show_photo {
            get {
                return ResourceManager.GetString("general_error_show_photo", resourceCulture);
            }
        }
        
        public static string general_error_take_photo {
            get {
                return ResourceManager.GetString("general_error_take_photo", resourceCulture);
            }
        }
        
        public static string general_existing_values_list_empty {
            get {
                return ResourceManager.GetString("general_existing_values_list_empty", resourceCulture);
            }
        }
        
        public static string general_expand {
            get {
                return ResourceManager.GetString("general_expand", resourceCulture);
            }
        }
        
        public static string general_gdpr {
            get {
                return ResourceManager.GetString("general_gdpr", resourceCulture);
            }
        }
        
        public static string general_import_excel {
            get {
                return ResourceManager.GetString("general_import_excel", resourceCulture);
            }
        }
        
        public static string general_import_zip {
            get {
                return ResourceManager.GetString("general_import_zip", resourceCulture);
            }
        }
        
        public static string general_inspection_question_save_edit {
            get {
                return ResourceManager.GetString("general_inspection_question_save_edit", resourceCulture);
            }
        }
        
        public static string general_inspection_question_save_new {
            get {
                return ResourceManager.GetString("general_inspection_question_save_new", resourceCulture);
            }
        }
        
        public static string general_location_clear {
            get {
                return ResourceManager.GetString("general_location_clear", resourceCulture);
            }
        }
        
        public static string general_location_select {
            get {
                return ResourceManager.GetString("general_location_select", resourceCulture);
            }
        }
        
        public static string general_login {
            get {
                return ResourceManager.GetString("general_login", resourceCulture);
            }
        }
        
        public static string general_multi_select_none {
            get {
                return ResourceManager.GetString("general_multi_select_none", resourceCulture);
            }
        }
        
        public static string general_no {
            get {
                return ResourceManager.GetString("general_no", resourceCulture);
            }
        }
        
        public static string general_nointernet {
            get {
                return ResourceManager.GetString("general_nointernet", resourceCulture);
            }
        }
        
        public static string general_ok {
            get {
                return ResourceManager.GetString("general_ok", resourceCulture);
            }
        }
        
        public static string general_operations {
            get {
                return ResourceManager.GetString("general_operations", resourceCulture);
            }
        }
        
        public static string general_permission_error_location {
            get {
                return ResourceManager.GetString("general_permission_error_location", resourceCulture);
            }
        }
        
        public static string general_permission_error_query_title {
            get {
                return ResourceManager.GetString("general_permission_error_query_title", resourceCulture);
            }
        }
        
        public static string general_permission_error_storage {
            get {
                return ResourceManager.GetString("general_permission_error_storage", resourceCulture);
            }
        }
        
        public static string general_photo_added {
            get {
                return ResourceManager.GetString("general_photo_added", resourceCulture);
            }
        }
        
        public static string general_photo_deleted {
            get {
                return ResourceManager.GetString("general_photo_deleted", resourceCulture);
            }
        }
        
        public static string general_picker_empty {
            get {
                return ResourceManager.GetString("general_picker_empty", resourceCulture);
            }
        }
        
        public static string general_project_save_edit {
            get {
                return ResourceManager.GetString("general_project_save_edit", resourceCulture);
            }
        }
        
        public static string general_project_save_new {
            get {
                return ResourceManager.GetString("general_project_save_new", resourceCulture);
            }
        }
        
        public static string general_searchplaceholder {
            get {
                return ResourceManager.GetString("general_searchplaceholder", resourceCulture);
            }
        }
        
        public static string general_storage_info {
            get {
                return ResourceManager.GetString("general_storage_info", resourceCulture);
            }
        }

        public static string general_tac
        {
            get {
                return ResourceManager.GetString("general_tac", resourceCulture);
            }
        }

        public static string general_tac_accept
        {
            get {
                return ResourceManager.GetString("general_tac_accept", resourceCulture);
            }
        }


        public static string general_warning_header {
            get {
                return ResourceManager.GetString("general_warning_header", resourceCulture);
            }
        }
        
        public static string general_workpack_save_edit {
            get {
                return ResourceManager.GetString("general_workpack_save_edit", resourceCulture);
            }
        }
        
        public static string general_workpack_save_new {
            get {
                return ResourceManager.GetString("general_workpack_save_new", resourceCulture);
            }
        }
        
        public static string general_yes {
            get {
                return ResourceManager.GetString("general_yes", resourceCulture);
            }
        }
        
        public static string info_equipment_access {
            get {
                return ResourceManager.GetString("info_equipment_access", resourceCulture);
            }
        }
        
        public static string info_equipment_access_other {
            get {
                return ResourceManager.GetString("info_equipment_access_other", resourceCulture);
            }
        }
        
        public static string info_equipment_assembly {
            get {
                return ResourceManager.GetString("info_equipment_assembly", resourceCulture);
            }
        }
        
        public static string info_equipment_associated_apparatus {
            get {
                return ResourceManager.GetString("info_equipment_associated_apparatus", resourceCulture);
            }
        }
        
        public static string info_equipment_barcodeorrfid {
            get {
                return ResourceManager.GetString("info_equipment_barcodeorrfid", resourceCulture);
            }
        }
        
        public static string info_equipment_category {
            get {
                return ResourceManager.GetString("info_equipment_category", resourceCulture);
            }
        }
        
        public static string info_equipment_description {
            get {
                return ResourceManager.GetString("info_equipment_description", resourceCulture);
            }
        }
        
        public static string info_equipment_description_prefilter {
            get {
                return ResourceManager.GetString("info_equipment_description_prefilter", resourceCulture);
            }
        }
        
        public static string info_equipment_epl {
            get {
                return ResourceManager.GetString("info_equipment_epl", resourceCulture);
            }
        }
        
        public static string info_equipment_equipment_gas_group {
            get {
                return ResourceManager.GetString("info_equipment_equipment_gas_group", resourceCulture);
            }
        }
        
        public static string info_equipment_equipment_protection_tech {
            get {
                return ResourceManager.GetString("info_equipment_equipment_protection_tech", resourceCulture);
            }
        }
        
        public static string info_equipment_equipment_temperature_rating_dusts {
            get {
                return ResourceManager.GetString("info_equipment_equipment_temperature_rating_dusts", resourceCulture);
            }
        }
        
        public static string info_equipment_equipment_temperature_rating_gases {
            get {
                return ResourceManager.GetString("info_equipment_equipment_temperature_rating_gases", resourceCulture);
            }
        }
        
        public static string info_equipment_ex_certification_authority {
            get {
                return ResourceManager.GetString("info_equipment_ex_certification_authority", resourceCulture);
            }
        }
        
        public static string info_equipment_ex_certification_no {
            get {
                return ResourceManager.GetString("info_equipment_ex_certification_no", resourceCulture);
            }
        }
        
        public static string info_equipment_ex_certification_scheme {
            get {
                return ResourceManager.GetString("info_equipment_ex_certification_scheme", resourceCulture);
            }
        }
        
        public static string info_equipment_exindustry {
            get {
                return ResourceManager.GetString("info_equipment_exindustry", resourceCulture);
            }
        }
        
        public static string info_equipment_grade_of_inspection {
            get {
                return ResourceManager.GetString("info_equipment_grade_of_inspection", resourceCulture);
            }
        }
        
        public static string info_equipment_group {
            get {
                return ResourceManager.GetString("info_equipment_group", resourceCulture);
            }
        }
        
        public static string info_equipment_has_associated_apparatus {
            get {
                return ResourceManager.GetString("info_equipment_has_associated_apparatus", resourceCulture);
            }
        }
        
        public static string info_equipment_id {
            get {
                return ResourceManager.GetString("info_equipment_id", resourceCulture);
            }
        }
        
        public static string info_equipment_location {
            get {
                return ResourceManager.GetString("info_equipment_location", resourceCulture);
            }
        }
        
        public static string info_equipment_manufacturer {
            get {
                return ResourceManager.GetString("info_equipment_manufacturer", resourceCulture);
            }
        }
        
        public static string info_equipment_model_type {
            get {
                return ResourceManager.GetString("info_equipment_model_type", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_be {
            get {
                return ResourceManager.GetString("info_equipment_motor_be", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_br {
            get {
                return ResourceManager.GetString("info_equipment_motor_br", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_current {
            get {
                return ResourceManager.GetString("info_equipment_motor_current", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_overload {
            get {
                return ResourceManager.GetString("info_equipment_motor_overload", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_power {
            get {
                return ResourceManager.GetString("info_equipment_motor_power", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_re {
            get {
                return ResourceManager.GetString("info_equipment_motor_re", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_rw {
            get {
                return ResourceManager.GetString("info_equipment_motor_rw", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_speed {
            get {
                return ResourceManager.GetString("info_equipment_motor_speed", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_voltage {
            get {
                return ResourceManager.GetString("info_equipment_motor_voltage", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_wb {
            get {
                return ResourceManager.GetString("info_equipment_motor_wb", resourceCulture);
            }
        }
        
        public static string info_equipment_motor_we {
            get {
                return ResourceManager.GetString("info_equipment_motor_we", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_cabinet_number {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_cabinet_number", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_ex_cert {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_ex_cert", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_ex_protection {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_ex_protection", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_is_calc_doc {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_is_calc_doc", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_loop_dwg {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_loop_dwg", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_make {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_make", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_model {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_model", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_other {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_other", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_barrier_type {
            get {
                return ResourceManager.GetString("info_equipment_safety_barrier_type", resourceCulture);
            }
        }
        
        public static string info_equipment_safety_category {
            get {
                return ResourceManager.GetString("info_equipment_safety_category", resourceCulture);
            }
        }
        
        public static string info_equipment_serial_batch_no {
            get {
                return ResourceManager.GetString("info_equipment_serial_batch_no", resourceCulture);
            }
        }
        
        public static string info_equipment_supporting_documentation {
            get {
                return ResourceManager.GetString("info_equipment_supporting_documentation", resourceCulture);
            }
        }
        
        public static string info_equipment_u_ex_component {
            get {
                return ResourceManager.GetString("info_equipment_u_ex_component", resourceCulture);
            }
        }
        
        public static string info_equipment_x_conditions_of_use {
            get {
                return ResourceManager.GetString("info_equipment_x_conditions_of_use", resourceCulture);
            }
        }
        
        public static string info_equipment_year_of_manufacture {
            get {
                return ResourceManager.GetString("info_equipment_year_of_manufacture", resourceCulture);
            }
        }
        
        public static string info_project_ambient_temperature {
            get {
                return ResourceManager.GetString("info_project_ambient_temperature", resourceCulture);
            }
        }
        
        public static string info_project_client_exindustry {
            get {
                return ResourceManager.GetString("info_project_client_exindustry", resourceCulture);
            }
        }
        
        public static string info_project_client_exindustry_other {
            get {
                return ResourceManager.GetString("info_project_client_exindustry_other", resourceCulture);
            }
        }
        
        public static string info_project_client_exindustry_pre {
            get {
                return ResourceManager.GetString("info_project_client_exindustry_pre", resourceCulture);
            }
        }
        
        public static string info_project_clientname {
            get {
                return ResourceManager.GetString("info_project_clientname", resourceCulture);
            }
        }
        
        public static string info_project_due_date {
            get {
                return ResourceManager.GetString("info_project_due_date", resourceCulture);
            }
        }
        
        public static string info_project_epl {
            get {
                return ResourceManager.GetString("info_project_epl", resourceCulture);
            }
        }
        
        public static string info_project_ex_certification_schemes {
            get {
                return ResourceManager.GetString("info_project_ex_certification_schemes", resourceCulture);
            }
        }
        
        public static string info_project_ga_drawing_number {
            get {
                return ResourceManager.GetString("info_project_ga_drawing_number", resourceCulture);
            }
        }
        
        public static string info_project_gas_group_area {
            get {
                return ResourceManager.GetString("info_project_gas_group_area", resourceCulture);
            }
        }
        
        public static string info_project_gradeofinspection {
            get {
                return ResourceManager.GetString("info_project_gradeofinspection", resourceCulture);
            }
        }
        
        public static string info_project_hac_drawing_number {
            get {
                return ResourceManager.GetString("info_project_hac_drawing_number", resourceCulture);
            }
        }
        
        public static string info_project_id {
            get {
                return ResourceManager.GetString("info_project_id", resourceCulture);
            }
        }
        
        public static string info_project_name {
            get {
                return ResourceManager.GetString("info_project_name", resourceCulture);
            }
        }
        
        public static string info_project_numberofequipment {
            get {
                return ResourceManager.GetString("info_project_numberofequipment", resourceCulture);
            }
        }
        
        public static string info_project_temp_class_area_dust {
            get {
                return ResourceManager.GetString("info_project_temp_class_area_dust", resourceCulture);
            }
        }
        
        public static string info_project_temp_class_area_gas {
            get {
                return ResourceManager.GetString("info_project_temp_class_area_gas", resourceCulture);
            }
        }
        
        public static string info_project_type_of_facility {
            get {
                return ResourceManager.GetString("info_project_type_of_facility", resourceCulture);
            }
        }
        
        public static string info_project_type_of_facility_pre {
            get {
                return ResourceManager.GetString("info_project_type_of_facility_pre", resourceCulture);
            }
        }
        
        public static string info_project_zone_class_div_area {
            get {
                return ResourceManager.GetString("info_project_zone_class_div_area", resourceCulture);
            }
        }
        
        public static string info_workpack_ambient_temperature {
            get {
                return ResourceManager.GetString("info_workpack_ambient_temperature", resourceCulture);
            }
        }
        
        public static string info_workpack_area {
            get {
                return ResourceManager.GetString("info_workpack_area", resourceCulture);
            }
        }
        
        public static string info_workpack_due_date {
            get {
                return ResourceManager.GetString("info_workpack_due_date", resourceCulture);
            }
        }
        
        public static string info_workpack_epl {
            get {
                return ResourceManager.GetString("info_workpack_epl", resourceCulture);
            }
        }
        
        public static string info_workpack_ex_certification_scheme {
            get {
                return ResourceManager.GetString("info_workpack_ex_certification_scheme", resourceCulture);
            }
        }
        
        public static string info_workpack_exindustry {
            get {
                return ResourceManager.GetString("info_workpack_exindustry", resourceCulture);
            }
        }
        
        public static string info_workpack_ga_drawing_number {
            get {
                return ResourceManager.GetString("info_workpack_ga_drawing_number", resourceCulture);
            }
        }
        
        public static string info_workpack_gas_group_area {
            get {
                return ResourceManager.GetString("info_workpack_gas_group_area", resourceCulture);
            }
        }
        
        public static string info_workpack_grade_of_inspection {
            get {
                return ResourceManager.GetString("info_workpack_grade_of_inspection", resourceCulture);
            }
        }
        
        public static string info_workpack_hac_drawing_number {
            get {
                return ResourceManager.GetString("info_workpack_hac_drawing_number", resourceCulture);
            }
        }
        
        public static string info_workpack_id {
            get {
                return ResourceManager.GetString("info_workpack_id", resourceCulture);
            }
        }
        
        public static string info_workpack_module {
            get {
                return ResourceManager.GetString("info_workpack_module", resourceCulture);
            }
        }
        
        public static string info_workpack_package_id {
            get {
                return ResourceManager.GetString("info_workpack_package_id", resourceCulture);
            }
        }
        
        public static string info_workpack_plant {
            get {
                return ResourceManager.GetString("info_workpack_plant", resourceCulture);
            }
        }
        
        public static string info_workpack_subsystem {
            get {
                return ResourceManager.GetString("info_workpack_subsystem", resourceCulture);
            }
        }
        
        public static string info_workpack_supporting_documentation {
            get {
                return ResourceManager.GetString("info_workpack_supporting_documentation", resourceCulture);
            }
        }
        
        public static string info_workpack_system {
            get {
                return ResourceManager.GetString("info_workpack_system", resourceCulture);
            }
        }
        
        public static string info_workpack_temp_class_area {
            get {
                return ResourceManager.GetString("info_workpack_temp_class_area", resourceCulture);
            }
        }
        
        public static string info_workpack_type_of_facility {
            get {
                return ResourceManager.GetString("info_workpack_type_of_facility", resourceCulture);
            }
        }
        
        public static string info_workpack_type_of_facility_pre {
            get {
                return ResourceManager.GetString("info_workpack_type_of_facility_pre", resourceCulture);
            }
        }
        
        public static string info_workpack_zone_class_div_area {
            get {
                return ResourceManager.GetString("info_workpack_zone_class_div_area", resourceCulture);
            }
        }
        
        public static string inspection_close {
            get {
                return ResourceManager.GetString("inspection_close", resourceCulture);
            }
        }
        
        public static string inspection_delete {
            get {
                return ResourceManager.GetString("inspection_delete", resourceCulture);
            }
        }
        
        public static string inspection_delete_completed {
            get {
                return ResourceManager.GetString("inspection_delete_completed", resourceCulture);
            }
        }
        
        public static string inspection_discard_query {
            get {
                return ResourceManager.GetString("inspection_discard_query", resourceCulture);
            }
        }
        
        public static string inspection_equipment_incompatible {
            get {
                return ResourceManager.GetString("inspection_equipment_incompatible", resourceCulture);
            }
        }
        
        public static string inspection_equipment_title {
            get {
                return ResourceManager.GetString("inspection_equipment_title", resourceCulture);
            }
        }
        
        public static string inspection_failure_comment {
            get {
                return ResourceManager.GetString("inspection_failure_comment", resourceCulture);
            }
        }
        
        public static string inspection_failure_priority {
            get {
                return ResourceManager.GetString("inspection_failure_priority", resourceCulture);
            }
        }
        
        public static string inspection_failure_reason {
            get {
                return ResourceManager.GetString("inspection_failure_reason", resourceCulture);
            }
        }
        
        public static string inspection_failure_suggestion {
            get {
                return ResourceManager.GetString("inspection_failure_suggestion", resourceCulture);
            }
        }
        
        public static string inspection_question_custom_group_header_equipment {
            get {
                return ResourceManager.GetString("inspection_question_custom_group_header_equipment", resourceCulture);
            }
        }
        
        public static string inspection_question_custom_group_header_project {
            get {
                return ResourceManager.GetString("inspection_question_custom_group_header_project", resourceCulture);
            }
        }
        
        public static string inspection_question_custom_group_header_workpack {
            get {
                return ResourceManager.GetString("inspection_question_custom_group_header_workpack", resourceCulture);
            }
        }
        
        public static string inspection_question_delete {
            get {
                return ResourceManager.GetString("inspection_question_delete", resourceCulture);
            }
        }
        
        public static string inspection_question_delete_completed {
            get {
                return ResourceManager.GetString("inspection_question_delete_completed", resourceCulture);
            }
        }
        
        public static string inspection_question_edit {
            get {
                return ResourceManager.GetString("inspection_question_edit", resourceCulture);
            }
        }
        
        public static string inspection_question_question {
            get {
                return ResourceManager.GetString("inspection_question_question", resourceCulture);
            }
        }
        
        public static string inspection_question_save_completed {
            get {
                return ResourceManager.GetString("inspection_question_save_completed", resourceCulture);
            }
        }
        
        public static string InspectionResult_Failed {
            get {
                return ResourceManager.GetString("InspectionResult.Failed", resourceCulture);
            }
        }
        
        public static string InspectionResult_NotApplicable {
            get {
                return ResourceManager.GetString("InspectionResult.NotApplicable", resourceCulture);
            }
        }
        
        public static string InspectionResult_Ok {
            get {
                return ResourceManager.GetString("InspectionResult.Ok", resourceCulture);
            }
        }
        
        public static string inspections_all_set_ok {
            get {
                return ResourceManager.GetString("inspections_all_set_ok", resourceCulture);
            }
        }
        
        public static string inspections_close {
            get {
                return ResourceManager.GetString("inspections_close", resourceCulture);
            }
        }
        
        public static string inspections_close_hint {
            get {
                return ResourceManager.GetString("inspections_close_hint", resourceCulture);
            }
        }
        
        public static string inspections_equipment_id {
            get {
                return ResourceManager.GetString("inspections_equipment_id", resourceCulture);
            }
        }
        
        public static string inspections_error_cannot_close {
            get {
                return ResourceManager.GetString("inspections_error_cannot_close", resourceCulture);
            }
        }
        
        public static string inspections_next {
            get {
                return ResourceManager.GetString("inspections_next", resourceCulture);
            }
        }
        
        public static string inspections_questionnaire {
            get {
                return ResourceManager.GetString("inspections_questionnaire", resourceCulture);
            }
        }
        
        public static string inspections_set_all_ok_query {
            get {
                return ResourceManager.GetString("inspections_set_all_ok_query", resourceCulture);
            }
        }
        
        public static string inspections_title {
            get {
                return ResourceManager.GetString("inspections_title", resourceCulture);
            }
        }
        
        public static string LicenseType_Compensation {
            get {
                return ResourceManager.GetString("LicenseType.Compensation", resourceCulture);
            }
        }
        
        public static string LicenseType_Gift {
            get {
                return ResourceManager.GetString("LicenseType.Gift", resourceCulture);
            }
        }
        
        public static string LicenseType_InApp {
            get {
                return ResourceManager.GetString("LicenseType.InApp", resourceCulture);
            }
        }
        
        public static string LicenseType_Transfer {
            get {
                return ResourceManager.GetString("LicenseType.Transfer", resourceCulture);
            }
        }
        
        public static string locoLocaleCode {
            get {
                return ResourceManager.GetString("locoLocaleCode", resourceCulture);
            }
        }
        
        public static string locoLocaleName {
            get {
                return ResourceManager.GetString("locoLocaleName", resourceCulture);
            }
        }
        
        public static string login_change_user_query {
            get {
                return ResourceManager.GetString("login_change_user_query", resourceCulture);
            }
        }
        
        public static string photo_delete {
            get {
                return ResourceManager.GetString("photo_delete", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_all_set_ok {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_all_set_ok", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_details {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_details", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_extra_details {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_extra_details", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_question_1 {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_question_1", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_question_2 {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_question_2", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_question_3 {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_question_3", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_question_4 {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_question_4", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_question_5 {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_question_5", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_question_6 {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_question_6", resourceCulture);
            }
        }
        
        public static string pre_job_questionnaire_title {
            get {
                return ResourceManager.GetString("pre_job_questionnaire_title", resourceCulture);
            }
        }
        
        public static string progress_cleanup {
            get {
                return ResourceManager.GetString("progress_cleanup", resourceCulture);
            }
        }
        
        public static string progress_creating_exregister {
            get {
                return ResourceManager.GetString("progress_creating_exregister", resourceCulture);
            }
        }
        
        public static string progress_creating_exvd {
            get {
                return ResourceManager.GetString("progress_creating_exvd", resourceCulture);
            }
        }
        
        public static string progress_creating_punchlist {
            get {
                return ResourceManager.GetString("progress_creating_punchlist", resourceCulture);
            }
        }
        
        public static string progress_merge_projects {
            get {
                return ResourceManager.GetString("progress_merge_projects", resourceCulture);
            }
        }
        
        public static string progress_merge_workpack {
            get {
                return ResourceManager.GetString("progress_merge_workpack", resourceCulture);
            }
        }
        
        public static string progress_merge_workpacks {
            get {
                return ResourceManager.GetString("progress_merge_workpacks", resourceCulture);
            }
        }
        
        public static string progress_preparing_attachments {
            get {
                return ResourceManager.GetString("progress_preparing_attachments", resourceCulture);
            }
        }
        
        public static string progress_preparing_exvd {
            get {
                return ResourceManager.GetString("progress_preparing_exvd", resourceCulture);
            }
        }
        
        public static string progress_preparing_itrs {
            get {
                return ResourceManager.GetString("progress_preparing_itrs", resourceCulture);
            }
        }
        
        public static string progress_preparing_xlsxs {
            get {
                return ResourceManager.GetString("progress_preparing_xlsxs", resourceCulture);
            }
        }
        
        public static string progress_preparing_zip {
            get {
                return ResourceManager.GetString("progress_preparing_zip", resourceCulture);
            }
        }
        
        public static string project_ambient_temperature {
            get {
                return ResourceManager.GetString("project_ambient_temperature", resourceCulture);
            }
        }
        
        public static string project_attachments {
            get {
                return ResourceManager.GetString("project_attachments", resourceCulture);
            }
        }
        
        public static string project_client_ex_schemes_applied {
            get {
                return ResourceManager.GetString("project_client_ex_schemes_applied", resourceCulture);
            }
        }
        
        public static string project_client_ex_schemes_applied_select {
            get {
                return ResourceManager.GetString("project_client_ex_schemes_applied_select", resourceCulture);
            }
        }
        
        public static string project_client_exindustry {
            get {
                return ResourceManager.GetString("project_client_exindustry", resourceCulture);
            }
        }
        
        public static string project_clientname {
            get {
                return ResourceManager.GetString("project_clientname", resourceCulture);
            }
        }
        
        public static string project_competence_attachment {
            get {
                return ResourceManager.GetString("project_competence_attachment", resourceCulture);
            }
        }
        
        public static string project_create {
            get {
                return ResourceManager.GetString("project_create", resourceCulture);
            }
        }
        
        public static string project_create_header {
            get {
                return ResourceManager.GetString("project_create_header", resourceCulture);
            }
        }
        
        public static string project_create_manual {
            get {
                return ResourceManager.GetString("project_create_manual", resourceCulture);
            }
        }
        
        public static string project_delete {
            get {
                return ResourceManager.GetString("project_delete", resourceCulture);
            }
        }
        
        public static string project_delete_completed {
            get {
                return ResourceManager.GetString("project_delete_completed", resourceCulture);
            }
        }
        
        public static string project_details {
            get {
                return ResourceManager.GetString("project_details", resourceCulture);
            }
        }
        
        public static string project_details_workpacks {
            get {
                return ResourceManager.GetString("project_details_workpacks", resourceCulture);
            }
        }
        
        public static string project_due_date {
            get {
                return ResourceManager.GetString("project_due_date", resourceCulture);
            }
        }
        
        public static string project_epl {
            get {
                return ResourceManager.GetString("project_epl", resourceCulture);
            }
        }
        
        public static string project_error_exindustry_not_set {
            get {
                return ResourceManager.GetString("project_error_exindustry_not_set", resourceCulture);
            }
        }
        
        public static string project_error_pdf_export {
            get {
                return ResourceManager.GetString("project_error_pdf_export", resourceCulture);
            }
        }
        
        public static string project_error_project_export {
            get {
                return ResourceManager.GetString("project_error_project_export", resourceCulture);
            }
        }
        
        public static string project_error_project_import {
            get {
                return ResourceManager.GetString("project_error_project_import", resourceCulture);
            }
        }
        
        public static string project_ex_certification_scheme {
            get {
                return ResourceManager.GetString("project_ex_certification_scheme", resourceCulture);
            }
        }
        
        public static string project_excel_template_export {
            get {
                return ResourceManager.GetString("project_excel_template_export", resourceCulture);
            }
        }
        
        public static string project_excel_template_header {
            get {
                return ResourceManager.GetString("project_excel_template_header", resourceCulture);
            }
        }
        
        public static string project_export {
            get {
                return ResourceManager.GetString("project_export", resourceCulture);
            }
        }
        
        public static string project_export_info_format {
            get {
                return ResourceManager.GetString("project_export_info_format", resourceCulture);
            }
        }
        
        public static string project_export_warning_no_subscription {
            get {
                return ResourceManager.GetString("project_export_warning_no_subscription", resourceCulture);
            }
        }
        
        public static string project_ga_drawing_attachment {
            get {
                return ResourceManager.GetString("project_ga_drawing_attachment", resourceCulture);
            }
        }
        
        public static string project_ga_drawing_number {
            get {
                return ResourceManager.GetString("project_ga_drawing_number", resourceCulture);
            }
        }
        
        public static string project_gas_group_area {
            get {
                return ResourceManager.GetString("project_gas_group_area", resourceCulture);
            }
        }
        
        public static string project_gradeofinspection {
            get {
                return ResourceManager.GetString("project_gradeofinspection", resourceCulture);
            }
        }
        
        public static string project_hac_drawing_attachment {
            get {
                return ResourceManager.GetString("project_hac_drawing_attachment", resourceCulture);
            }
        }
        
        public static string project_hac_drawing_number {
            get {
                return ResourceManager.GetString("project_hac_drawing_number", resourceCulture);
            }
        }
        
        public static string project_import_excel {
            get {
                return ResourceManager.GetString("project_import_excel", resourceCulture);
            }
        }
        
        public static string project_import_header {
            get {
                return ResourceManager.GetString("project_import_header", resourceCulture);
            }
        }
        
        public static string project_import_statistics {
            get {
                return ResourceManager.GetString("project_import_statistics", resourceCulture);
            }
        }
        
        public static string project_import_zip {
            get {
                return ResourceManager.GetString("project_import_zip", resourceCulture);
            }
        }
        
        public static string project_inspection_questions {
            get {
                return ResourceManager.GetString("project_inspection_questions", resourceCulture);
            }
        }
        
        public static string project_ip_rating {
            get {
                return ResourceManager.GetString("project_ip_rating", resourceCulture);
            }
        }
        
        public static string project_name {
            get {
                return ResourceManager.GetString("project_name", resourceCulture);
            }
        }
        
        public static string project_numberofequipment {
            get {
                return ResourceManager.GetString("project_numberofequipment", resourceCulture);
            }
        }
        
        public static string project_photos {
            get {
                return ResourceManager.GetString("project_photos", resourceCulture);
            }
        }
        
        public static string project_project_id {
            get {
                return ResourceManager.GetString("project_project_id", resourceCulture);
            }
        }
        
        public static string project_project_specifications_header {
            get {
                return ResourceManager.GetString("project_project_specifications_header", resourceCulture);
            }
        }
        
        public static string project_project_specifications_minimum_equipment_ratings {
            get {
                return ResourceManager.GetString("project_project_specifications_minimum_equipment_ratings", resourceCulture);
            }
        }
        
        public static string project_report_workpack_selector_title {
            get {
                return ResourceManager.GetString("project_report_workpack_selector_title", resourceCulture);
            }
        }
        
        public static string project_riport_info_format {
            get {
                return ResourceManager.GetString("project_riport_info_format", resourceCulture);
            }
        }
        
        public static string project_save_completed {
            get {
                return ResourceManager.GetString("project_save_completed", resourceCulture);
            }
        }
        
        public static string project_share_options_exregister {
            get {
                return ResourceManager.GetString("project_share_options_exregister", resourceCulture);
            }
        }
        
        public static string project_share_options_exvd {
            get {
                return ResourceManager.GetString("project_share_options_exvd", resourceCulture);
            }
        }
        
        public static string project_share_options_free_description {
            get {
                return ResourceManager.GetString("project_share_options_free_description", resourceCulture);
            }
        }
        
        public static string project_share_options_itrs {
            get {
                return ResourceManager.GetString("project_share_options_itrs", resourceCulture);
            }
        }
        
        public static string project_share_options_premium_description {
            get {
                return ResourceManager.GetString("project_share_options_premium_description", resourceCulture);
            }
        }
        
        public static string project_share_options_title {
            get {
                return ResourceManager.GetString("project_share_options_title", resourceCulture);
            }
        }
        
        public static string project_share_warning_lockscreen {
            get {
                return ResourceManager.GetString("project_share_warning_lockscreen", resourceCulture);
            }
        }
        
        public static string project_share_workpack_selector_title {
            get {
                return ResourceManager.GetString("project_share_workpack_selector_title", resourceCulture);
            }
        }
        
        public static string project_site {
            get {
                return ResourceManager.GetString("project_site", resourceCulture);
            }
        }
        
        public static string project_temp_class_area_dust {
            get {
                return ResourceManager.GetString("project_temp_class_area_dust", resourceCulture);
            }
        }
        
        public static string project_temp_class_area_gas {
            get {
                return ResourceManager.GetString("project_temp_class_area_gas", resourceCulture);
            }
        }
        
        public static string project_title_format {
            get {
                return ResourceManager.GetString("project_title_format", resourceCulture);
            }
        }
        
        public static string project_type_of_facility {
            get {
                return ResourceManager.GetString("project_type_of_facility", resourceCulture);
            }
        }
        
        public static string project_warning_select_facility {
            get {
                return ResourceManager.GetString("project_warning_select_facility", resourceCulture);
            }
        }
        
        public static string project_workpacks {
            get {
                return ResourceManager.GetString("project_workpacks", resourceCulture);
            }
        }
        
        public static string project_zone_class_div_area {
            get {
                return ResourceManager.GetString("project_zone_class_div_area", resourceCulture);
            }
        }
        
        public static string projects_create {
            get {
                return ResourceManager.GetString("projects_create", resourceCulture);
            }
        }
        
        public static string projects_pre_work_questionnaire_accept_compulsory_error {
            get {
                return ResourceManager.GetString("projects_pre_work_questionnaire_accept_compulsory_error", resourceCulture);
            }
        }
        
        public static string projects_pre_work_questionnaire_accept_compulsory_scroll_error {
            get {
                return ResourceManager.GetString("projects_pre_work_questionnaire_accept_compulsory_scroll_error", resourceCulture);
            }
        }
        
        public static string projects_startfirst {
            get {
                return ResourceManager.GetString("projects_startfirst", resourceCulture);
            }
        }
        
        public static string settings_about {
            get {
                return ResourceManager.GetString("settings_about", resourceCulture);
            }
        }
        
        public static string settings_about_button {
            get {
                return ResourceManager.GetString("settings_about_button", resourceCulture);
            }
        }
        
        public static string settings_about_title {
            get {
                return ResourceManager.GetString("settings_about_title", resourceCulture);
            }
        }
        
        public static string settings_company_logo {
            get {
                return ResourceManager.GetString("settings_company_logo", resourceCulture);
            }
        }
        
        public static string settings_database_export {
            get {
                return ResourceManager.GetString("settings_database_export", resourceCulture);
            }
        }
        
        public static string settings_database_reset {
            get {
                return ResourceManager.GetString("settings_database_reset", resourceCulture);
            }
        }
        
        public static string settings_error_billingunavailable {
            get {
                return ResourceManager.GetString("settings_error_billingunavailable", resourceCulture);
            }
        }
        
        public static string settings_error_excel_template {
            get {
                return ResourceManager.GetString("settings_error_excel_template", resourceCulture);
            }
        }
        
        public static string settings_error_manage_subscritions {
            get {
                return ResourceManager.GetString("settings_error_manage_subscritions", resourceCulture);
            }
        }
        
        public static string settings_error_subscrition {
            get {
                return ResourceManager.GetString("settings_error_subscrition", resourceCulture);
            }
        }
        
        public static string settings_error_userdetails_save {
            get {
                return ResourceManager.GetString("settings_error_userdetails_save", resourceCulture);
            }
        }
        
        public static string settings_export_excel_title {
            get {
                return ResourceManager.GetString("settings_export_excel_title", resourceCulture);
            }
        }
        
        public static string settings_help {
            get {
                return ResourceManager.GetString("settings_help", resourceCulture);
            }
        }
        
        public static string settings_license_details {
            get {
                return ResourceManager.GetString("settings_license_details", resourceCulture);
            }
        }
        
        public static string settings_license_format {
            get {
                return ResourceManager.GetString("settings_license_format", resourceCulture);
            }
        }
        
        public static string settings_license_status {
            get {
                return ResourceManager.GetString("settings_license_status", resourceCulture);
            }
        }
        
        public static string settings_logout {
            get {
                return ResourceManager.GetString("settings_logout", resourceCulture);
            }
        }
        
        public static string settings_logout_confirm {
            get {
                return ResourceManager.GetString("settings_logout_confirm", resourceCulture);
            }
        }
        
        public static string settings_manage_subscriptions {
            get {
                return ResourceManager.GetString("settings_manage_subscriptions", resourceCulture);
            }
        }
        
        public static string settings_no_license {
            get {
                return ResourceManager.GetString("settings_no_license", resourceCulture);
            }
        }
        
        public static string settings_profile_button {
            get {
                return ResourceManager.GetString("settings_profile_button", resourceCulture);
            }
        }
        
        public static string settings_profile_competences {
            get {
                return ResourceManager.GetString("settings_profile_competences", resourceCulture);
            }
        }
        
        public static string settings_profile_title {
            get {
                return ResourceManager.GetString("settings_profile_title", resourceCulture);
            }
        }

        public static string settings_signature {
            get {
                return ResourceManager.GetString("settings_signature", resourceCulture);
            }
        }

        public static string settings_subscribe {
            get {
                return ResourceManager.GetString("settings_subscribe", resourceCulture);
            }
        }
        
        public static string settings_subscription_button {
            get {
                return ResourceManager.GetString("settings_subscription_button", resourceCulture);
            }
        }
        
        public static string settings_subscription_completed {
            get {
                return ResourceManager.GetString("settings_subscription_completed", resourceCulture);
            }
        }
        
        public static string settings_template_export {
            get {
                return ResourceManager.GetString("settings_template_export", resourceCulture);
            }
        }
        
        public static string settings_title {
            get {
                return ResourceManager.GetString("settings_title", resourceCulture);
            }
        }
        
        public static string settings_tools_button {
            get {
                return ResourceManager.GetString("settings_tools_button", resourceCulture);
            }
        }
        
        public static string settings_tools_title {
            get {
                return ResourceManager.GetString("settings_tools_title", resourceCulture);
            }
        }
        
        public static string settings_tutorial {
            get {
                return ResourceManager.GetString("settings_tutorial", resourceCulture);
            }
        }
        
        public static string settings_userdetails {
            get {
                return ResourceManager.GetString("settings_userdetails", resourceCulture);
            }
        }

        public static string signature_cancel_draw_button {
            get {
                return ResourceManager.GetString("signature_cancel_draw_button", resourceCulture);
            }
        }

        public static string signature_clear
        {
            get {
                return ResourceManager.GetString("signature_clear", resourceCulture);
            }
        }

        public static string signature_delete
        {
            get {
                return ResourceManager.GetString("signature_delete", resourceCulture);
            }
        }

        public static string signature_deleted
        {
            get {
                return ResourceManager.GetString("signature_deleted", resourceCulture);
            }
        }

        public static string signature_draw_above {
            get {
                return ResourceManager.GetString("signature_draw_above", resourceCulture);
            }
        }

        public static string signature_draw_button {
            get {
                return ResourceManager.GetString("signature_draw_button", resourceCulture);
            }
        }

        public static string signature_no_signature {
            get {
                return ResourceManager.GetString("signature_no_signature", resourceCulture);
            }
        }

        public static string signature_remove_button {
            get {
                return ResourceManager.GetString("signature_remove_button", resourceCulture);
            }
        }

        public static string template_export {
            get {
                return ResourceManager.GetString("template_export", resourceCulture);
            }
        }
        
        public static string template_export_details {
            get {
                return ResourceManager.GetString("template_export_details", resourceCulture);
            }
        }
        
        public static string userdetails_company {
            get {
                return ResourceManager.GetString("userdetails_company", resourceCulture);
            }
        }
        
        public static string userdetails_email {
            get {
                return ResourceManager.GetString("userdetails_email", resourceCulture);
            }
        }
        
        public static string userdetails_firstname {
            get {
                return ResourceManager.GetString("userdetails_firstname", resourceCulture);
            }
        }
        
        public static string userdetails_lastname {
            get {
                return ResourceManager.GetString("userdetails_lastname", resourceCulture);
            }
        }
        
        public static string userdetails_phone {
            get {
                return ResourceManager.GetString("userdetails_phone", resourceCulture);
            }
        }
        
        public static string userdetails_save {
            get {
                return ResourceManager.GetString("userdetails_save", resourceCulture);
            }
        }
        
        public static string userdetails_save_success {
            get {
                return ResourceManager.GetString("userdetails_save_success", resourceCulture);
            }
        }
        
        public static string userdetails_title {
            get {
                return ResourceManager.GetString("userdetails_title", resourceCulture);
            }
        }
        
        public static string workpack_ambient_temperature {
            get {
                return ResourceManager.GetString("workpack_ambient_temperature", resourceCulture);
            }
        }
        
        public static string workpack_area {
            get {
                return ResourceManager.GetString("workpack_area", resourceCulture);
            }
        }
        
        public static string workpack_attachments {
            get {
                return ResourceManager.GetString("workpack_attachments", resourceCulture);
            }
        }
        
        public static string workpack_create {
            get {
                return ResourceManager.GetString("workpack_create", resourceCulture);
            }
        }
        
        public static string workpack_delete {
            get {
                return ResourceManager.GetString("workpack_delete", resourceCulture);
            }
        }
        
        public static string workpack_delete_completed {
            get {
                return ResourceManager.GetString("workpack_delete_completed", resourceCulture);
            }
        }
        
        public static string workpack_details {
            get {
                return ResourceManager.GetString("workpack_details", resourceCulture);
            }
        }
        
        public static string workpack_details_equipments {
            get {
                return ResourceManager.GetString("workpack_details_equipments", resourceCulture);
            }
        }
        
        public static string workpack_details_equipments_import {
            get {
                return ResourceManager.GetString("workpack_details_equipments_import", resourceCulture);
            }
        }
        
        public static string workpack_due_date {
            get {
                return ResourceManager.GetString("workpack_due_date", resourceCulture);
            }
        }
        
        public static string workpack_epl {
            get {
                return ResourceManager.GetString("workpack_epl", resourceCulture);
            }
        }
        
        public static string workpack_equipments {
            get {
                return ResourceManager.GetString("workpack_equipments", resourceCulture);
            }
        }
        
        public static string workpack_error_excel_import {
            get {
                return ResourceManager.GetString("workpack_error_excel_import", resourceCulture);
            }
        }
        
        public static string workpack_ex_certification_scheme {
            get {
                return ResourceManager.GetString("workpack_ex_certification_scheme", resourceCulture);
            }
        }
        
        public static string workpack_exindustry {
            get {
                return ResourceManager.GetString("workpack_exindustry", resourceCulture);
            }
        }
        
        public static string workpack_ga_drawing_attachment {
            get {
                return ResourceManager.GetString("workpack_ga_drawing_attachment", resourceCulture);
            }
        }
        
        public static string workpack_ga_drawing_number {
            get {
                return ResourceManager.GetString("workpack_ga_drawing_number", resourceCulture);
            }
        }
        
        public static string workpack_ga_drawing_pick {
            get {
                return ResourceManager.GetString("workpack_ga_drawing_pick", resourceCulture);
            }
        }
        
        public static string workpack_gas_group_area {
            get {
                return ResourceManager.GetString("workpack_gas_group_area", resourceCulture);
            }
        }
        
        public static string workpack_grade_of_inspection {
            get {
                return ResourceManager.GetString("workpack_grade_of_inspection", resourceCulture);
            }
        }
        
        public static string workpack_hac_drawing_attachment {
            get {
                return ResourceManager.GetString("workpack_hac_drawing_attachment", resourceCulture);
            }
        }
        
        public static string workpack_hac_drawing_number {
            get {
                return ResourceManager.GetString("workpack_hac_drawing_number", resourceCulture);
            }
        }
        
        public static string workpack_hac_drawing_pick {
            get {
                return ResourceManager.GetString("workpack_hac_drawing_pick", resourceCulture);
            }
        }
        
        public static string workpack_id {
            get {
                return ResourceManager.GetString("workpack_id", resourceCulture);
            }
        }
        
        public static string workpack_inspection_questions {
            get {
                return ResourceManager.GetString("workpack_inspection_questions", resourceCulture);
            }
        }
        
        public static string workpack_ip_rating {
            get {
                return ResourceManager.GetString("workpack_ip_rating", resourceCulture);
            }
        }
        
        public static string workpack_module {
            get {
                return ResourceManager.GetString("workpack_module", resourceCulture);
            }
        }
        
        public static string workpack_package_id {
            get {
                return ResourceManager.GetString("workpack_package_id", resourceCulture);
            }
        }
        
        public static string workpack_photos {
            get {
                return ResourceManager.GetString("workpack_photos", resourceCulture);
            }
        }
        
        public static string workpack_plant {
            get {
                return ResourceManager.GetString("workpack_plant", resourceCulture);
            }
        }
        
        public static string workpack_save_completed {
            get {
                return ResourceManager.GetString("workpack_save_completed", resourceCulture);
            }
        }
        
        public static string workpack_subsystem {
            get {
                return ResourceManager.GetString("workpack_subsystem", resourceCulture);
            }
        }
        
        public static string workpack_supporting_documentation {
            get {
                return ResourceManager.GetString("workpack_supporting_documentation", resourceCulture);
            }
        }
        
        public static string workpack_system {
            get {
                return ResourceManager.GetString("workpack_system", resourceCulture);
            }
        }
        
        public static string workpack_temp_class_area {
            get {
                return ResourceManager.GetString("workpack_temp_class_area", resourceCulture);
            }
        }
        
        public static string workpack_title_format {
            get {
                return ResourceManager.GetString("workpack_title_format", resourceCulture);
            }
        }
        
        public static string workpack_type_of_facility {
            get {
                return ResourceManager.GetString("workpack_type_of_facility", resourceCulture);
            }
        }
        
        public static string workpack_warning_temp_class_changed {
            get {
                return ResourceManager.GetString("workpack_warning_temp_class_changed", resourceCulture);
            }
        }
        
        public static string workpack_workpack_area_classification {
            get {
                return ResourceManager.GetString("workpack_workpack_area_classification", resourceCulture);
            }
        }
        
        public static string workpack_workpack_area_classification_header {
            get {
                return ResourceManager.GetString("workpack_workpack_area_classification_header", resourceCulture);
            }
        }
        
        public static string workpack_workpack_id_per_workpack {
            get {
                return ResourceManager.GetString("workpack_workpack_id_per_workpack", resourceCulture);
            }
        }
        
        public static string workpack_zone_class_div_area {
            get {
                return ResourceManager.GetString("workpack_zone_class_div_area", resourceCulture);
            }
        }
        
        public static string workpacks_create_workpack {
            get {
                return ResourceManager.GetString("workpacks_create_workpack", resourceCulture);
            }
        }
    }
}
